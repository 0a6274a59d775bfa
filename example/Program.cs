// Plays a COM client's part: creates CRegistry and CWindows, as CreateObject would, and calls them.
// Usage: example ROOT PATH VALNAME VALUE TEXT
using System;
using MyCls;
static class Program
{
	static void Main(string[] args)
	{
		// args must hold at least five entries, or indexing throws.
		string Root = args[0], path = args[1], ValName = args[2];
		bool ok = false;
		var reg = new CRegistry();
		Console.WriteLine("CrtSubKey: " + reg.CrtSubKey(Root, path));
		Console.WriteLine("PathExistIf: " + reg.PathExistIf(Root, path));
		Console.WriteLine("SetVal: " + reg.SetVal(Root, path, ValName, args[3]));
		object val = reg.GetVal(Root, path, ValName, ref ok);
		Console.WriteLine("GetVal: " + val + " (GetOK " + ok + ")");
		string[] names = reg.GetValNames(ref ok, Root, path);
		Console.WriteLine("GetValNames: " + (names == null ? "" : string.Join(", ", names)) + " (HasValIf " + ok + ")");
		// Derives GetSubKeys' parent from the path: for Software\A\B, cut is 10 and the parent is
		// Software\A; with no backslash, cut is -1 and the parent is empty.
		int cut = path.LastIndexOf('\\');
		Console.WriteLine("GetSubKeys: " + string.Join(", ", reg.get_GetSubKeys(Root, cut < 0 ? "" : path.Substring(0, cut))));
		// WTest blocks until its OK-only box is closed.
		new CWindows().WTest(args[4]);
	}
}
