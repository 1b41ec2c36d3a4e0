using System.CodeDom.Compiler;

namespace NorteNix.pxServer
{
	[GeneratedCode("System.Web.Services", "4.0.30319.17929")]
	public delegate void OLCCompletedEventHandler(object sender, OLCCompletedEventArgs e);
}
