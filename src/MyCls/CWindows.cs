/*
 * Exposes a COM-creatable class whose single method shows a caller-supplied string in a message
 * box with only an OK button.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.VisualBasic;
namespace MyCls
{
	[Microsoft.VisualBasic.ComClass(CWindows.ClassId, CWindows.InterfaceId, CWindows.EventsId)]
	[Guid(CWindows.ClassId)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CWindows : CWindows._CWindows
	{
		#region "COM GUIDs" 
		// These  GUIDs provide the COM identity for this class 
		// and its COM interfaces. If you change them, existing 
		// clients will no longer be able to access the class.
		public const string ClassId = "b131c304-4fd9-4488-8dc8-b8c37294608e";
		public const string InterfaceId = "7e2be6d5-19e2-49c4-8696-b4caa089a7e1";
		public const string EventsId = "1ebfa355-4013-4542-acd5-23ca648e2e5a";
		#endregion
		
		// A creatable COM class must have a Public Sub New() 
		// with no parameters, otherwise, the class will not be 
		// registered in the COM registry and cannot be created 
		// via CreateObject.
		public CWindows() : base()
		{
		}
		/// <summary>
		/// Blocks until the user dismisses the box; passing null as the title lets MsgBox choose
		/// its default caption.
		/// </summary>
		public void WTest(string aa)
		{
			Interaction.MsgBox(aa, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
		}
		/// <summary>
		/// COM clients reach WTest through this interface as dispatch member 1.
		/// </summary>
		[ComVisible(true), Guid(CWindows.InterfaceId)]
		public interface _CWindows
		{
			[DispId(1)]
			void WTest(string aa);
		}
	}
}
