namespace UT.System.Net.Mail
{
	/// <summary>
	/// Handler receiving the sender and AsyncCompletedEventArgs (Error, Cancelled, UserState).
	/// </summary>
	public delegate void SendCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
}
