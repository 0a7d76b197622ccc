using System;
using System.Text;
using System.Data;
using log4net;
namespace SOLRIFEN.Log
{
	/// <summary>
	/// Class Common 错误枚举，和一些公用函数
	/// 版本：1.0
	///		
	/// 修改历史
	///		2005年12月？日 V1.0
	/// </summary>
	public enum MessageLevel
	{
		//
		// 摘要:
		//     Debug 级别。
		Debug=1,
		//
		// 摘要:
		//     Info 级别。
		Info,
		//
		// 摘要:
		//     Warn 级别。
		Warn,
		//
		// 摘要:
		//     Error 级别。
		Error,
		//
		// 摘要:
		//     Fatal 级别。
		Fatal,
		// Names other callers give the same levels.
		Trace = Debug,
		Information = Info, info = Info, General = Info, Normal = Info, Business = Info, Message = Info, ShowMessageBox = Info,
		Caution = Warn

	}

	public class Common
	{
		#region GetStringLength(string strObj) 得到字符串的字节长度
		public static short GetStringLength(string strObj)
		{
			if(strObj == null )
				return 0;
			else
				return short.Parse((Encoding.GetEncoding("gb2312").GetBytes(strObj)).Length.ToString());
		}
		#endregion

		#region GetString(string str, int len) 获取特定长度的字符串
		public static string GetString(string str, int len)
		{
			string strString=string.Empty;
			// Uses Encoding.Default, not GB2312, to decide whether to cut, so results depend on
			// the system code page.
			int AfterLen=Encoding.Default.GetByteCount(str);
			int old_len=str.Length;
			int m=0;
			int n = 0;
			if (AfterLen>len)
			{
				for(int i=0;i<old_len;i++)
				{
					if(Convert.ToInt32(str.ToCharArray()[i]) > 255)
						m+=2;
					else
						m++;
					if(m>len)
					{
						n = i;
						break;
					}
					// Stopping at exactly len keeps char i; overshooting at m>len drops it, e.g.
					// len 12 with a double-byte char at byte 11 keeps 10 bytes.
					if(m == len)
					{
						n = i + 1;
						break;
					}
				}
				if(n >= 0)
                    strString = str.Substring(0,n);
			}
			else
				strString = str;          
			return strString;
		}
		#endregion
	}
}
