/*
 * Wraps the Windows registry for COM callers, letting them create keys, list subkeys and value
 * names, test whether a path exists, and read or write values. Every string-based method first
 * upper-cases a short root code ("HCR", "HCU", "HLM", "HU" or "HCC") and maps it to one of five
 * root keys cached at construction. An unknown code returns a failure value and touches nothing.
 * GetValNames, SetVal and GetVal call PathExistIf before opening a subpath. Most failures are
 * swallowed and reported through a bool result or a ref flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Security.Permissions;
using Microsoft.Win32;
namespace MyCls
{
	[Guid(CRegistry.ClassId)]
	[ClassInterface(ClassInterfaceType.None)]
	[Microsoft.VisualBasic.ComClass(CRegistry.ClassId, CRegistry.InterfaceId, CRegistry.EventsId)]
	public class CRegistry : CRegistry._CRegistry
	{
		#region "COM GUIDs"
		// These  GUIDs provide the COM identity for this class 
		// and its COM interfaces. If you change them, existing 
		// clients will no longer be able to access the class.
		public const string ClassId = "2d757e49-7442-4d4e-8a11-e43c09fafb5f";
		public const string InterfaceId = "a0f1969e-4c67-4fac-b0fa-d3d81d3292dc";
		public const string EventsId = "2e80e547-a50b-4c61-91a8-a22973cd6f8f";
		#endregion
		
		/// <summary>
		/// The five root keys are assigned once in the constructor and shared by all methods; no
		/// method in this class ever closes them.
		/// </summary>
		private RegistryKey HCR_Key;
		private RegistryKey HCU_Key;
		private RegistryKey HLM_Key;
		private RegistryKey HU_Key;
		private RegistryKey HCC_Key;
		public CRegistry() : base()
		{
			HCR_Key = Registry.ClassesRoot;
			HCU_Key = Registry.CurrentUser;
			HLM_Key = Registry.LocalMachine;
			HU_Key = Registry.Users;
			HCC_Key = Registry.CurrentConfig;
		}
		/// <summary>
		/// Returns false only for an unrecognised root code; true means the code matched, not that
		/// the key was made, because exceptions from CreateSubKey reach the caller. The returned
		/// key object is not kept.
		/// </summary>
		public bool CrtSubKey(string Root, string path)
		{
			bool result = true;
			// Upper-casing makes the code case-insensitive, so "hcu" maps to CurrentUser; a null
			// Root throws here.
			Root = Root.ToUpper();
			switch (Root)
			{
				case "HCR":
					HCR_Key.CreateSubKey(path); 
					break;
				case "HCU":
					HCU_Key.CreateSubKey(path); 
					break;
				case "HLM":
					HLM_Key.CreateSubKey(path); 
					break;
				case "HU":
					HU_Key.CreateSubKey(path); 
					break;
				case "HCC":
					HCC_Key.CreateSubKey(path); 
					break;
				default:
					result = false; 
					break;
			}
			return result;
		}
		
		/// <summary>
		/// With an unknown root this returns a one-element array holding an empty string, not an
		/// empty array. A subkey with no children returns that same array.
		/// </summary>
		[SpecialName]
		public string[] get_GetSubKeys(string Root, string Path = "")
		{
			int subKeyCnt;
			int ch = 0;
			Root = Root.ToUpper();
			RegistryKey key;
			string[] C = new[]{""};
			switch (Root)
			{
				
				case "HCR":
					key = HCR_Key; 
					break;
					
				case "HCU":
					key = HCU_Key; 
					break;
					
				case "HLM":
					key = HLM_Key; 
					break;
					
				case "HU":
					key = HU_Key; 
					break;
					
				case "HCC":
					key = HCC_Key; 
					break;
					
				default:
					return C;
					
			}
			
			// An empty or null Path lists the root's own subkeys, e.g. ("hlm", "") returns the
			// top-level names under LocalMachine.
			if (string.IsNullOrEmpty(Path))
			{
				return key.GetSubKeyNames();
			}
			else
			{
				try
				{
					// This is a trial open: if the path is missing, OpenSubKey yields null, the
					// call on it throws, and ch stays 0.
					using (RegistryKey sub = key.OpenSubKey(Path))
					{
						sub.GetSubKeyNames();
					}
					ch = 1;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
				// When the trial failed, the method falls back to the root's subkey names instead
				// of reporting an error.
				if (ch == 0)
				{
					return key.GetSubKeyNames();
				}
				else
				{
					// The path is opened a second time here, and this handle is closed on both
					// branches below.
					key = key.OpenSubKey(Path);
					subKeyCnt = key.SubKeyCount;
					if (subKeyCnt == 0)
					{
						key.Close();
						return C;
					}
					else
					{
						C = key.GetSubKeyNames();
						key.Close();
						return C;
					}	
				}
			}
		}
		
		/// <summary>
		/// HasValIf tells the caller whether names were returned; whenever it is false, the result
		/// is null.
		/// </summary>
		public string[] GetValNames(ref bool HasValIf, string Root, string path = "")
		{
			string[] result = default(string[]);
			Root = Root.ToUpper();
			RegistryKey key;
			switch (Root)
			{
				case "HCR":
					key = HCR_Key; 
					break;
				case "HCU":
					key = HCU_Key; 
					break;
				case "HLM":
					key = HLM_Key; 
					break;
				case "HU":
					key = HU_Key; 
					break;
				case "HCC":
					key = HCC_Key; 
					break;
				default:
					HasValIf = false; 
					return result;
			}
			
			if (string.IsNullOrEmpty(path))
			{
				if (key.ValueCount == 0)
				{
					HasValIf = false;
				}
				else
				{
					HasValIf = true;
					result = key.GetValueNames();
				}	
			}
			else
			{
				// PathExistIf is handed the already upper-cased root, so the subkey is opened only
				// after the path is known to exist.
				if (PathExistIf(Root, path))
				{
					key = key.OpenSubKey(path);
					if (key.ValueCount == 0)
					{
						HasValIf = false;
					}
					else
					{
						result = key.GetValueNames();
						HasValIf = true;
					}
					key.Close();
				}
				else
				{
					HasValIf = false;
				}
			}
			
			return result;
			
		}

		/// <summary>
		/// Reports existence by trying to open Path under the root and read its name; a missing key
		/// makes OpenSubKey return null, the Name access throws, and the catch leaves ch at 0.
		/// </summary>
		public bool PathExistIf(string Root, string Path)
		{
			int ch = 0;
			Root = Root.ToUpper();
			RegistryKey key;
			string keyName;
			switch (Root)
			{
				case "HCR":
					key = HCR_Key; 
					break;
				case "HCU":
					key = HCU_Key; 
					break;
				case "HLM":
					key = HLM_Key; 
					break;
				case "HU":
					key = HU_Key; 
					break;
				case "HCC":
					key = HCC_Key; 
					break;
				default:
					return false;
			}

			try
			{
				using (RegistryKey sub = key.OpenSubKey(Path))
				{
					keyName = sub.Name;
				}
				ch = 1;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			
			if (ch != 1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Writes only to keys that already exist, since a missing path returns false without
		/// creating it. Any exception from SetValue, such as lacking write access, becomes false.
		/// </summary>
		public bool SetVal(string Root, string path, string ValName, object Val)
		{
			int ch = 0;
			Root = Root.ToUpper();
			RegistryKey key;
			switch (Root)
			{
				case "HCR":
					key = HCR_Key; 
					break;
				case "HCU":
					key = HCU_Key; 
					break;
				case "HLM":
					key = HLM_Key; 
					break;
				case "HU":
					key = HU_Key; 
					break;
				case "HCC":
					key = HCC_Key; 
					break;
				default:
					return false;
			}

			if (string.IsNullOrEmpty(path))
            {
                try
                {
                    key.SetValue(ValName, Val);
                    ch = 1;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
                if (ch == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (PathExistIf(Root, path))
                {
                    try
                    {
                        // The key must be opened writable, because SetValue on a read-only handle
                        // throws.
                        key = key.OpenSubKey(path, true);
                        key.SetValue(ValName, Val);
                        key.Close();
                        ch = 1;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                    if (ch == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
		}

		/// <summary>
		/// Writes through a key the caller supplies and owns; the key is not closed here, so the
		/// caller must have opened it writable.
		/// </summary>
		public bool SetVal(RegistryKey key, string ValName, object Val)
		{
            int ch = 0;
            try
            {
                key.SetValue(ValName, Val);
                ch = 1;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            if (ch == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
		}

		/// <summary>
		/// GetOK is false for an unknown root, a missing path or an exception. GetValue returns
		/// null for a missing value name, so GetOK can be true while the result is null.
		/// </summary>
		public object GetVal(string Root, string Path, string ValName, ref bool GetOK)
		{
			object result = default(object);
			int ch = 0;
			Root = Root.ToUpper();
			RegistryKey key;
			switch (Root)
			{
				case "HCR":
					key = HCR_Key; 
					break;
				case "HCU":
					key = HCU_Key; 
					break;
				case "HLM":
					key = HLM_Key; 
					break;
				case "HU":
					key = HU_Key; 
					break;
				case "HCC":
					key = HCC_Key; 
					break;
				default:
					result = null; 
					GetOK = false; 
					return result;
			}
			if (string.IsNullOrEmpty(Path))
			{
				try
				{
					result = key.GetValue(ValName);
					ch = 1;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
				if (ch == 0)
				{
					result = null; 
					GetOK = false;
				}
				else
				{
					GetOK = true;
				}
			}
			else
			{
				if (PathExistIf(Root, Path))
				{
					// Opened read-only; the handle is closed only when GetValue succeeds.
					key = key.OpenSubKey(Path);
					try
					{
						result = key.GetValue(ValName);
						key.Close();
						ch = 1;
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						ProjectData.ClearProjectError();
					}
					if (ch == 0)
					{
						result = null; 
						GetOK = false;
					}
					else
					{
						GetOK = true;
					}
				}
				else
				{
					result = null;
					GetOK = false;
				}
			}
			return result;
		}
		/// <summary>
		/// The DispIds fix the dispatch numbers COM clients use to call each member; both SetVal
		/// overloads get their own number.
		/// </summary>
		[ComVisible(true), Guid(CRegistry.InterfaceId)]
		public interface _CRegistry
		{
			[DispId(1)]
			bool CrtSubKey(string Root, string path);
			
			[DispId(2)]
			string[] get_GetSubKeys(string Root, string Path = "");
			
			[DispId(3)]
			string[] GetValNames(ref bool HasValIf, string Root, string path = "");
			
			[DispId(4)]
			bool PathExistIf(string Root, string Path);

			[DispId(5)]
			bool SetVal(string Root, string path, string ValName, object Val);
			
			[DispId(6)]
			bool SetVal(RegistryKey key, string ValName, object Val);
			[DispId(7)]
			object GetVal(string Root, string Path, string ValName, ref bool GetOK);
		}
	}
}
