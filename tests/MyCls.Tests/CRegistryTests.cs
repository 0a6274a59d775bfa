/*
 * xUnit tests of CRegistry against the live registry. Each test gets a fresh instance with its own
 * GUID-named parent key, creates Parent\key through CrtSubKey where it needs one, and reads
 * results back through PathExistIf, GetVal and GetValNames. Together they pin down the contract
 * callers rely on: failures give false, null or an array holding one empty string instead of
 * throwing, and the ref ok flag tells whether a read found data.
 */
using System;
using Microsoft.Win32;
using MyCls;
using Xunit;
namespace MyCls.Tests
{
	public class CRegistryTests
	{
		// Mono keeps its registry in files that outlast a run: every test works under a key new to it.
		private readonly string Parent = @"Software\MyCls.Tests\" + Guid.NewGuid().ToString("N");
		private readonly CRegistry Reg = new CRegistry();

		private string Path
		{
			get { return Parent + @"\key"; }
		}

		/// <summary>
		/// Every short root name must create and then find the key, whatever its letter case, so
		/// root names are matched without regard to case.
		/// </summary>
		[Theory]
		[InlineData("hcr")]
		[InlineData("HCU")]
		[InlineData("Hlm")]
		[InlineData("HU")]
		[InlineData("hcc")]
		public void CrtSubKey_CreatesTheKeyUnderEachRoot(string Root)
		{
			Assert.False(Reg.PathExistIf(Root, Path));
			Assert.True(Reg.CrtSubKey(Root, Path));
			Assert.True(Reg.PathExistIf(Root, Path));
		}

		[Fact]
		public void GetSubKeys_ListsTheKeysSubKeys()
		{
			// as a COM client reaches it, through the class interface
			CRegistry._CRegistry com = Reg;
			Reg.CrtSubKey("HCU", Path);
			Assert.Equal(new[] { "key" }, com.get_GetSubKeys("HCU", Parent));
			// A key with no subkeys yields an array with one empty string, not an empty array.
			Assert.Equal(new[] { "" }, com.get_GetSubKeys("HCU", Path));
			// A missing path falls back to the root's own subkey list, the same list given when
			// the path is omitted.
			Assert.Equal(Registry.CurrentUser.GetSubKeyNames(), com.get_GetSubKeys("HCU", Parent + @"\missing"));
			Assert.Equal(Registry.CurrentUser.GetSubKeyNames(), com.get_GetSubKeys("HCU"));
		}

		[Fact]
		public void SetVal_GetVal_GetValNames_RoundTripOnAKey()
		{
			bool ok = false;
			Reg.CrtSubKey("HCU", Path);
			Assert.True(Reg.SetVal("HCU", Path, "Name", "Value"));
			Assert.Equal("Value", Reg.GetVal("HCU", Path, "Name", ref ok));
			Assert.True(ok);
			Assert.Equal(new[] { "Name" }, Reg.GetValNames(ref ok, "HCU", Path));
			Assert.True(ok);
		}

		[Fact]
		public void SetVal_WritesOnAKeyTheCallerOpened()
		{
			bool ok = false;
			Reg.CrtSubKey("HCU", Path);
			// This overload writes through a key opened by the caller, and the stored 3 reads back
			// as the int 3.
			Assert.True(Reg.SetVal(Registry.CurrentUser.OpenSubKey(Path, true), "Count", 3));
			Assert.Equal(3, Reg.GetVal("HCU", Path, "Count", ref ok));
			// On a key opened read-only the write returns false and the earlier value stays.
			Assert.False(Reg.SetVal(Registry.CurrentUser.OpenSubKey(Path), "Count", 4));
			Assert.Equal(3, Reg.GetVal("HCU", Path, "Count", ref ok));
		}

		[Fact]
		public void EveryMethod_FailsOnAMissingKeyOrAKeyWithoutValues()
		{
			// ok starts true, so each false result proves the method cleared it.
			bool ok = true;
			Assert.False(Reg.PathExistIf("HCU", Path));
			Assert.False(Reg.SetVal("HCU", Path, "Name", "Value"));
			Assert.Null(Reg.GetVal("HCU", Path, "Name", ref ok));
			Assert.False(ok);
			ok = true;
			Assert.Null(Reg.GetValNames(ref ok, "HCU", Path));
			Assert.False(ok);
			// An existing key that has no values still gives null names and ok false.
			Reg.CrtSubKey("HCU", Path);
			ok = true;
			Assert.Null(Reg.GetValNames(ref ok, "HCU", Path));
			Assert.False(ok);
		}

		[Fact]
		public void EveryMethod_FailsOnAnUnknownRoot()
		{
			bool ok = true;
			Assert.False(Reg.CrtSubKey("HKX", Path));
			// An unknown root yields the same one-empty-string array as a key without subkeys.
			Assert.Equal(new[] { "" }, Reg.get_GetSubKeys("HKX"));
			Assert.False(Reg.PathExistIf("HKX", Path));
			Assert.Null(Reg.GetValNames(ref ok, "HKX"));
			Assert.False(ok);
			Assert.False(Reg.SetVal("HKX", "", "Name", "Value"));
			ok = true;
			Assert.Null(Reg.GetVal("HKX", "", "Name", ref ok));
			Assert.False(ok);
		}
	}
}
