using System;
using SOLRIFEN.DBCommon;

namespace SOLRIFEN.Utility
{
	/// <summary>The record of sent mail (program database).</summary>
	public static class MailOpts
	{
		/// <summary>Records one send attempt with its result ("ok"/"no") and error text.</summary>
		public static void InsertSentMailInfo(ConnInfo cnn, string fromAddr, string toAddrs, string subject, string body, string attachments,
			char flag1, char flag2, char flag3, char hasAttachment, string sendResult, string errMsg)
		{
			Db.Exec(cnn.DbCnn, "insert into [tblSentMail] (FromAddr, ToAddrs, Subject, Body, Attachments, Flag1, Flag2, Flag3, HasAttachment, SendResult, ErrMsg, SendDate)"
				+ " values (?,?,?,?,?,?,?,?,?,?,?,?)", fromAddr, toAddrs, subject, body, attachments,
				flag1.ToString(), flag2.ToString(), flag3.ToString(), hasAttachment.ToString(), sendResult, errMsg, DateTime.Now);
		}
	}
}
