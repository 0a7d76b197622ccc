/*
 * Writes one-line application log entries through a single log4net logger. Each public Write
 * overload forwards to one of two WriteLogFile methods, one for a text message and one for an
 * exception. Both pad or cut the user, system and function names to fixed byte widths of 12, 30
 * and 30 using Common's helpers, then pick the log4net method from the MessageLevel. The fixed
 * widths line up the bracketed fields across entries.
 */
using System;
using log4net;
using SOLRIFEN.Log;
namespace SOLRIFEN.Log
{
	/// <summary>
	/// Class WriteLog 写系统日志
	/// 版本：1.0
	///		
	/// 修改历史
	///		2005年12月？日 V1.0
	/// </summary>
	public class WriteLog
	{
		/// <summary>
		/// Shared by every overload; where entries land is decided by the log4net configuration for
		/// the name ApplicationInfoLog.
		/// </summary>
		private static ILog log = LogManager.GetLogger("ApplicationInfoLog");

		#region Write(string strUserName,string strSystem,string strFunc,string Message,MessageLevel objLevel)
		/// <summary>
		/// Write(string strUserName,string strSystem,string strFunc,string Message,MessageLevel objLevel)
		/// 写一般日志
		/// </summary>
		/// <param name="strUserName"></param>
		/// <param name="strSystem"></param>
		/// <param name="strFunc"></param>
		/// <param name="Message"></param>
		/// <param name="objLevel"></param>
		public static void Write(string strUserName,string strSystem,string strFunc,string Message,MessageLevel objLevel)
		{	
			WriteLogFile(strUserName,strSystem,strFunc,Message,objLevel);
		}


		/// <summary>
		/// The four-argument form the main window calls writes at Info level.
		/// </summary>
		public static void Write(string strUserName,string strSystem,string strFunc,string Message)
		{
			WriteLogFile(strUserName,strSystem,strFunc,Message,MessageLevel.Info);
		}

		/// <summary>
		/// Same as the message overload, but the entry text is built from the exception's Source,
		/// Message and StackTrace.
		/// </summary>
		public static void Write(string strUserName,string strSystem,string strFunc,Exception ex,MessageLevel objLevel)
		{
			WriteLogFile(strUserName,strSystem,strFunc,ex,objLevel);
		}
		#endregion

		#region WriteLogFile (string strUserName,string strSystem,string strFunc,string Message) 实际写入文件
		/// <summary>
		/// WriteLogFile(string strUserName,string strSystem,string strFunc,string Message) 
		/// 实际写入文件
		/// </summary>
		/// <param name="strUserName"></param>
		/// <param name="strSystem"></param>
		/// <param name="strFunc"></param>
		/// <param name="Message"></param>
		/// <param name="objLevel"></param>
		private static void WriteLogFile(string strUserName,string strSystem,string strFunc,string Message,MessageLevel objLevel)
		{
			// Widths are counted in gb2312 bytes, so a Chinese character counts as two. A null
			// name counts as 0 and, since concatenating null with a string yields that string, it
			// becomes all spaces.
			int iUser = Common.GetStringLength(strUserName);
			int iSys = Common.GetStringLength(strSystem);
			int iFunc = Common.GetStringLength(strFunc);

			// Pad with spaces up to 12 bytes: for "张三" (4 bytes) the loop runs i = 4 to 11,
			// appending 8 spaces.
			if(iUser <= 12)
			{
				for(int i = iUser; i<12 ; i++)
				{
					strUserName = strUserName + " ";
				}
			}
			else
			{
				// Longer names are cut by GetString, which counts characters above code 255 as two
				// bytes and keeps the whole characters that fit, so "ABCDEFGHIJKLMNO" becomes
				// "ABCDEFGHIJKL".
				strUserName = Common.GetString(strUserName,12);
			}

			if(iSys <= 30)
			{
				for(int i = iSys; i<30 ; i++)
				{
					strSystem = strSystem + " ";
				}
			}
			else
				strSystem = Common.GetString(strSystem,30);
			if(iFunc <= 30)
			{
				for(int i = iFunc; i<30 ; i++)
				{
					strFunc = strFunc + " ";
				}
			}
			else
				strFunc = Common.GetString(strFunc,30);
			// The switch works on the numeric level, so alias names such as Caution or Information
			// land in the Warn or Info case; a value outside 1 to 5, such as a cast 0, writes
			// nothing.
			switch(objLevel)
			{
				case MessageLevel.Debug :
					// Every case writes the same shape, [user]-[system]-[function]-[message]; only
					// the log4net level differs.
					log.Debug("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Message + "]");
					break;
				case MessageLevel.Info :
					log.Info("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Message + "]");
					break;
				case MessageLevel.Warn :
					log.Warn("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Message + "]");
					break;
				case MessageLevel.Error:
					log.Error("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Message + "]");
					break;
				case MessageLevel.Fatal:
					log.Fatal("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Message + "]");
					break;
			}
		}
		#endregion
		#region WriteLogFile(string strUserName,string strSystem,string strFunc,Exception Ex)
		/// <summary>
		/// Uses the same padding and truncation as the message version, so both kinds of entry
		/// share the column layout; only the last field differs, becoming
		/// Source:Message:StackTrace.
		/// </summary>
		private static void WriteLogFile(string strUserName,string strSystem,string strFunc,Exception Ex,MessageLevel objLevel)
		{
			int iUser = Common.GetStringLength(strUserName);
			int iSys = Common.GetStringLength(strSystem);
			int iFunc = Common.GetStringLength(strFunc);
			if(iUser <= 12)
				for(int i = iUser; i<12 ; i++)
				{
					strUserName = strUserName + " ";
				}
			else
				strUserName = Common.GetString(strUserName,12);
			if(iSys <= 30)
				for(int i = iSys; i<30; i++)
				{
					strSystem = strSystem + " ";
				}
			else
				strSystem = Common.GetString(strSystem,30);
			if(iFunc <= 30)
				for(int i = iFunc; i<30;i++)
				{
					strFunc = strFunc + " ";
				}
			else
				strFunc = Common.GetString(strFunc,30);
			switch(objLevel)
			{
				case MessageLevel.Debug:
					// Ex.StackTrace is null for an exception that was never thrown, so it is
					// taken as empty; newlines are flattened so one entry stays on one line.
					log.Debug("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Ex.Source + ":" + 
						Ex.Message + ":" + ("" + Ex.StackTrace).Replace("\r\n"," ") + "]");
					break;
				case MessageLevel.Info :
					log.Info("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Ex.Source + ":" + 
						Ex.Message + ":" + ("" + Ex.StackTrace).Replace("\r\n"," ") + "]");
					break;
				case MessageLevel.Warn :
					log.Warn("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Ex.Source + ":" + 
						Ex.Message + ":" + ("" + Ex.StackTrace).Replace("\r\n"," ") + "]");
					break;
				case MessageLevel.Error:
					log.Error("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Ex.Source + ":" + 
						Ex.Message + ":" + ("" + Ex.StackTrace).Replace("\r\n"," ") + "]");
					break;
				case MessageLevel.Fatal:
					log.Fatal("[" + strUserName + "]-["+ 
						strSystem + "]-[" + 
						strFunc + "]-[" + Ex.Source + ":" + 
						Ex.Message + ":" + ("" + Ex.StackTrace).Replace("\r\n"," ") + "]");
					break;
			}
		}
		#endregion	
	}
}
