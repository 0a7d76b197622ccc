// Plain stand-in for the IrisSkin skin engine, a renderer: it keeps the settings it is given and
// draws nothing, so the windows keep the system look.
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
	public class SkinEngine : Component
	{
		public SkinEngine() { }
		public SkinEngine(Component owner) { }

		public bool Active { get; set; }
		public string SerialNumber { get; set; }
		public string SkinFile { get; set; }
	}
}
