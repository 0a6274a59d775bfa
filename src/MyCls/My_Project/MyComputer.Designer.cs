using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
namespace MyCls.My
{
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerHidden()]
		public MyComputer() : base()
		{
		}
	}
}
