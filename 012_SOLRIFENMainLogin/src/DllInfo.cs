namespace SOLRIFEN.MainLogin
{
	/// <summary>A plug-in entry of Menus.xml: its kind, its function code and where it lives.</summary>
	public class DllInfo
	{
		public DllInfo(Common.PlugInType ptype, string code, string dllStr, string nameSpace, string entryFunction)
		{
			Ptype = ptype;
			Code = code;
			DllStr = dllStr;
			NameSpace = nameSpace;
			EntryFunction = entryFunction;
		}

		public Common.PlugInType Ptype { get; private set; }
		public string Code { get; private set; }
		/// <summary>The library or program file.</summary>
		public string DllStr { get; private set; }
		public string NameSpace { get; private set; }
		public string EntryFunction { get; private set; }
	}
}
