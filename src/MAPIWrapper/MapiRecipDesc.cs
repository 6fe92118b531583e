/*
 * One recipient: class, name, address, and an entry ID with its size.
 */
namespace MAPIWrapper
{
	public struct MapiRecipDesc
	{
		public int reserved;
		public int recipClass;
		public string name;
		public string address;
		public int eIDSize;
		public System.IntPtr entryID;
	}
}
