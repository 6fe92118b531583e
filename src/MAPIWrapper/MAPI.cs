/*
 * Sends mail through the Simple MAPI function MAPISendMail. SendMail copies the subject and body
 * into a MapiMessage, and GetRecipients and GetAttachments pack recipients and attachment paths
 * into unmanaged arrays. The _message field keeps those arrays after the call, and Dispose frees
 * them, so the instance should be disposed once the mail has been sent.
 */
using System;
using System.IO; 
using System.Linq; 
using System.Runtime.InteropServices;
using System.Collections.Generic; 
namespace MAPIWrapper
{
  public class MAPI : IDisposable 
  {

    /// <summary>
    /// Holds the last message passed to MAPI, including the unmanaged recipient and file arrays
    /// whose pointers and counts Dispose reads.
    /// </summary>
    private MapiMessage _message;

    [ DllImport( "MAPI32.DLL" , EntryPoint="MAPISendMail", CharSet=CharSet.Ansi ) ] 
    public static extern uint MAPISendMail (IntPtr lhSession, IntPtr ulUIParam, ref MapiMessage lpMessage, uint flFlags, uint ulReserved ); 

    public virtual MAPI SendMail(MailMessage mailMessage) 
    {
      _message = new MapiMessage(); 
      _message.subject      = mailMessage.Subject(); 
      _message.noteText     = mailMessage.Body(); 
      _message.recips       = GetRecipients(mailMessage, out _message.recipCount); 
      _message.files        = GetAttachments(mailMessage, out _message.fileCount); 

      // Null session and window handles with MAPI_LOGON_UI|MAPI_DIALOG let MAPI prompt for logon
      // if needed and open its compose window rather than sending silently.
      uint error = MAPISendMail(new IntPtr(0), new IntPtr(0), ref _message, 
          ((uint)(MapiFlag.MAPI_LOGON_UI|MapiFlag.MAPI_DIALOG)), 0 ); 

      // Codes 0 and 1 do not throw; in Simple MAPI these are success and user cancel, so closing
      // the dialog is not an error.
      if (error > 1) throw new MAPIException( error ); 

      return this; 
    }


    /// <summary>
    /// Builds one contiguous array: To, then CC, then BCC. With 2 To and 1 BCC the block is 3 *
    /// size bytes and the BCC entry sits at offset 2 * size. No addresses gives IntPtr.Zero and a
    /// count of 0.
    /// </summary>
    private static IntPtr GetRecipients(MailMessage mailMessage, out int recipCount) 
    {
      recipCount = 0; 

      var recipients = new List<MapiRecipDesc>(); 

      recipients.AddRange( 
        mailMessage.ToAddresses.Select<string,MapiRecipDesc>( 
          toAddress => new MapiRecipDesc{ recipClass= (int) AddressType.To, name=toAddress } 
        ) 
      ); 
      recipients.AddRange( 
        mailMessage.CCAddresses.Select<string,MapiRecipDesc>( 
          ccAddress => new MapiRecipDesc{ recipClass= (int) AddressType.CC, name=ccAddress } 
        ) 
      ); 
      recipients.AddRange( 
        mailMessage.BCCAddresses.Select<string,MapiRecipDesc>( 
          bccAddress => new MapiRecipDesc{ recipClass= (int) AddressType.BCC, name=bccAddress } 
        ) 
      ); 

      if (recipients.Count == 0) return IntPtr.Zero; 

      int size = Marshal.SizeOf( typeof( MapiRecipDesc ) ); 
      IntPtr ptrRecips = Marshal.AllocHGlobal( recipients.Count * size ); 

      long ptr = ptrRecips; 
      foreach (MapiRecipDesc recipient in recipients) 
      {
        // false because the new AllocHGlobal block holds no earlier structure whose strings would
        // need freeing.
        Marshal.StructureToPtr( recipient, (IntPtr)ptr, false ); 
        ptr += size; 
      }

      // Must equal the entries written, since Dispose walks exactly this many.
      recipCount = recipients.Count; 
      return ptrRecips; 
    }


    private static IntPtr GetAttachments(MailMessage mailMessage, out int fileCount) 
    { 
      fileCount = 0; 

      if (mailMessage.AttachmentFilePaths == null || mailMessage.AttachmentFilePaths.Count == 0) return IntPtr.Zero; 

      int size = Marshal.SizeOf( typeof( MapiFileDesc ) ); 
      IntPtr ptrFiles = Marshal.AllocHGlobal( mailMessage.AttachmentFilePaths.Count * size ); 

      MapiFileDesc mapiFile = new MapiFileDesc(); 
      // -1 asks MAPI not to place the attachment at a position inside the body text.
      mapiFile.position = -1; 
      long ptr = ptrFiles; 

      foreach (string filePath in mailMessage.AttachmentFilePaths) 
      {
        // Only the file name is shown to the user; the full path below is what MAPI reads.
        mapiFile.name = Path.GetFileName(filePath); 

        mapiFile.path = filePath; 

        Marshal.StructureToPtr( mapiFile, (IntPtr)ptr, false ); 
        ptr += size; 
      } 

      fileCount = mailMessage.AttachmentFilePaths.Count; 

      return ptrFiles; 
    }
   
    public void Dispose() 
    {
      // DestroyStructure releases the strings that StructureToPtr marshaled for each entry, then
      // the block is freed; a zero pointer means nothing was allocated.
      int size = Marshal.SizeOf( typeof( MapiRecipDesc ) ); 
      long ptr;

      if ( _message.recips != IntPtr.Zero ) 
      {
        ptr = _message.recips; 
        for (int i = 0; i < _message.recipCount; i++) 
        {
          Marshal.DestroyStructure( (IntPtr)ptr, typeof(MapiRecipDesc) ); 
          ptr += size; 
        }
        Marshal.FreeHGlobal( _message.recips ); 
      }

      if ( _message.files != IntPtr.Zero ) 
      { 
        size = Marshal.SizeOf( typeof( MapiFileDesc ) ); 

        ptr = _message.files; 
        for (int i = 0; i < _message.fileCount; i++) 
        { 
          Marshal.DestroyStructure( (IntPtr)ptr, typeof(MapiFileDesc) ); 
          ptr += size; 
        } 

        Marshal.FreeHGlobal( _message.files ); 
      } 
    }
  }
}
