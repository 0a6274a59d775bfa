// Stand-in for Interaction.MsgBox of the .NET Framework's Microsoft.VisualBasic.dll, which Debian's Mono lacks:
// a Windows Forms message box, with only the members MyCls calls.
using System.Windows.Forms;
namespace Microsoft.VisualBasic
{
	/// <summary>
	/// This stub defines only OkOnly, unlike the library's fuller style set.
	/// </summary>
	public enum MsgBoxStyle
	{
		OkOnly = 0
	}

	public enum MsgBoxResult
	{
		Ok = 1
	}

	public sealed class Interaction
	{
		public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons, object Title)
		{
			string caption = Title == null ? System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) : Title.ToString();
			return (MsgBoxResult)MessageBox.Show(System.Convert.ToString(Prompt), caption, (MessageBoxButtons)Buttons);
		}
	}
}
