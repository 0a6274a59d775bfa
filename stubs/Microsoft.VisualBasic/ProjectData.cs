// Stand-in for ProjectData of the .NET Framework's Microsoft.VisualBasic.dll, which Debian's Mono lacks:
// only the members MyCls calls.
using System;
namespace Microsoft.VisualBasic.CompilerServices
{
	public sealed class ProjectData
	{
		[ThreadStatic]
		private static Exception ProjectError;

		/// <summary>
		/// Only stores it; the library also updates Err.
		/// </summary>
		public static void SetProjectError(Exception ex)
		{
			ProjectError = ex;
		}

		public static void ClearProjectError()
		{
			ProjectError = null;
		}
	}
}
