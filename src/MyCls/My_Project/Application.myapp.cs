using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace MyCls.My
{
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
	{
		[DebuggerNonUserCode()]
		public MyApplication() : base()
		{
		}
	}
}
