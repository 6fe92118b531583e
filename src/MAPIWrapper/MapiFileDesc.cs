/*
 * One attachment entry: path and name strings, integer fields and a pointer.
 */
namespace MAPIWrapper
{
	public struct MapiFileDesc
	{
		public int reserved;
		public int flags;
		public int position;
		public string path;
		public string name;
		public System.IntPtr type;
	}
}
