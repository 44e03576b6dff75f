/*
 * Tells the Android runtime how to turn Java class names in the two bound packages into managed
 * types. RegisterPackages gives the runtime each package prefix with a lookup function for that
 * package. The runtime calls the matching function with a JNI class name when it needs a managed
 * type. The function builds its package's table on first use and hands it to Lookup, which finds
 * the entry whose Java half matches and loads the managed type named by the other half. Nested
 * Java classes, written with $, map to managed names written with /.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		/// <summary>
		/// Each table stays null until its lookup function first runs and is reused on every later
		/// call.
		/// </summary>
		static string[] package_com_solvinia_TrustDefender_mappings;
		static string[] package_com_solvinia_TrustDefender_internal_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are paired by position, so the first prefix goes with the first
			// lookup function; adding a package means adding to both at the same index.
			TypeManager.RegisterPackages (
					new string [] { "com/solvinia/TrustDefender", "com/solvinia/TrustDefender/internal", }, new System.Converter <string, Type> [] {
						lookup_com_solvinia_TrustDefender_package,
						lookup_com_solvinia_TrustDefender_internal_package,
					}
				);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			// Each entry reads javaName:managedName; a Java name with no entry gives null, and so
			// does a managed name that Type.GetType cannot load.
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			return t == null
				? null
				: Type.GetType (t);
		}

		static Type lookup_com_solvinia_TrustDefender_package (string klass)
		{
			if (package_com_solvinia_TrustDefender_mappings == null) {
				// Entries are in ascending order of Java name, with each nested class right after
				// its outer class. For example, "com/solvinia/TrustDefender/Profile$Result" yields
				// "Solvinia.TrustDefender.Profile/Result". The managed half need not repeat the
				// Java name, as with TrustDefender mapping to TrustDefenderMain.
				package_com_solvinia_TrustDefender_mappings = new string [] {
					"com/solvinia/TrustDefender/Config:Solvinia.TrustDefender.Config",
					"com/solvinia/TrustDefender/NativeGathererHelper:Solvinia.TrustDefender.NativeGathererHelper",
					"com/solvinia/TrustDefender/Profile:Solvinia.TrustDefender.Profile",
					"com/solvinia/TrustDefender/Profile$Result:Solvinia.TrustDefender.Profile/Result",
					"com/solvinia/TrustDefender/ProfilingOptions:Solvinia.TrustDefender.ProfilingOptions",
					"com/solvinia/TrustDefender/StrongAuth:Solvinia.TrustDefender.StrongAuth",
					"com/solvinia/TrustDefender/StrongAuth$AuthenticationStatus:Solvinia.TrustDefender.StrongAuth/AuthenticationStatus",
					"com/solvinia/TrustDefender/StrongAuth$StrongAuthConfiguration:Solvinia.TrustDefender.StrongAuth/StrongAuthConfiguration",
					"com/solvinia/TrustDefender/THMStatusCode:Solvinia.TrustDefender.THMStatusCode",
					"com/solvinia/TrustDefender/TrustDefender:Solvinia.TrustDefender.TrustDefenderMain",
				};
			}
			// klass has to be the full JNI name with its package prefix, because that is the form
			// the entries store.
			return Lookup (package_com_solvinia_TrustDefender_mappings, klass);
		}

		static Type lookup_com_solvinia_TrustDefender_internal_package (string klass)
		{
			if (package_com_solvinia_TrustDefender_internal_mappings == null) {
				// Same layout as the public table. Many Java names here differ from their managed
				// names; for example, X7 maps to ProfileFactory and X7$E to ProfileFactory/E.
				// Search this table by the Java name, not the managed one.
				package_com_solvinia_TrustDefender_internal_mappings = new string [] {
					"com/solvinia/TrustDefender/internal/A:Solvinia.TrustDefender.Internal.A",
					"com/solvinia/TrustDefender/internal/CG:Solvinia.TrustDefender.Internal.CG",
					"com/solvinia/TrustDefender/internal/DI:Solvinia.TrustDefender.Internal.DI",
					"com/solvinia/TrustDefender/internal/DN:Solvinia.TrustDefender.Internal.DN",
					"com/solvinia/TrustDefender/internal/DN$L:Solvinia.TrustDefender.Internal.DN/L",
					"com/solvinia/TrustDefender/internal/E:Solvinia.TrustDefender.Internal.E",
					"com/solvinia/TrustDefender/internal/HF:Solvinia.TrustDefender.Internal.HF",
					"com/solvinia/TrustDefender/internal/HZ:Solvinia.TrustDefender.Internal.HZ",
					"com/solvinia/TrustDefender/internal/I:Solvinia.TrustDefender.Internal.I",
					"com/solvinia/TrustDefender/internal/K:Solvinia.TrustDefender.Internal.K",
					"com/solvinia/TrustDefender/internal/K7:Solvinia.TrustDefender.Internal.DefenderOptions",
					"com/solvinia/TrustDefender/internal/K7$E:Solvinia.TrustDefender.Internal.DefenderOptions/E",
					"com/solvinia/TrustDefender/internal/K7$I:Solvinia.TrustDefender.Internal.DefenderOptions/I",
					"com/solvinia/TrustDefender/internal/K7$L:Solvinia.TrustDefender.Internal.DefenderOptions/L",
					"com/solvinia/TrustDefender/internal/K7$O:Solvinia.TrustDefender.Internal.DefenderOptions/O",
					"com/solvinia/TrustDefender/internal/K7$W:Solvinia.TrustDefender.Internal.DefenderOptions/W",
					"com/solvinia/TrustDefender/internal/L:Solvinia.TrustDefender.Internal.ByteArrayUtil",
					"com/solvinia/TrustDefender/internal/N:Solvinia.TrustDefender.Internal.n",
					"com/solvinia/TrustDefender/internal/N$A:Solvinia.TrustDefender.Internal.n/A",
					"com/solvinia/TrustDefender/internal/N$B:Solvinia.TrustDefender.Internal.n/B",
					"com/solvinia/TrustDefender/internal/N$D:Solvinia.TrustDefender.Internal.n/D",
					"com/solvinia/TrustDefender/internal/N$E:Solvinia.TrustDefender.Internal.n/E",
					"com/solvinia/TrustDefender/internal/N$I:Solvinia.TrustDefender.Internal.n/i",
					"com/solvinia/TrustDefender/internal/N$I$I:Solvinia.TrustDefender.Internal.n/i/I",
					"com/solvinia/TrustDefender/internal/N$I$W:Solvinia.TrustDefender.Internal.n/i/W",
					"com/solvinia/TrustDefender/internal/N$K:Solvinia.TrustDefender.Internal.n/K",
					"com/solvinia/TrustDefender/internal/N$L:Solvinia.TrustDefender.Internal.n/L",
					"com/solvinia/TrustDefender/internal/N$N:Solvinia.TrustDefender.Internal.n/N",
					"com/solvinia/TrustDefender/internal/N$O:Solvinia.TrustDefender.Internal.n/O",
					"com/solvinia/TrustDefender/internal/N$Q:Solvinia.TrustDefender.Internal.n/Q",
					"com/solvinia/TrustDefender/internal/N$R:Solvinia.TrustDefender.Internal.n/R",
					"com/solvinia/TrustDefender/internal/N$S:Solvinia.TrustDefender.Internal.n/S",
					"com/solvinia/TrustDefender/internal/N$T:Solvinia.TrustDefender.Internal.n/T",
					"com/solvinia/TrustDefender/internal/N$W:Solvinia.TrustDefender.Internal.n/W",
					"com/solvinia/TrustDefender/internal/N$Y:Solvinia.TrustDefender.Internal.n/Y",
					"com/solvinia/TrustDefender/internal/N$Z:Solvinia.TrustDefender.Internal.n/Z",
					"com/solvinia/TrustDefender/internal/NH:Solvinia.TrustDefender.Internal.NH",
					"com/solvinia/TrustDefender/internal/NK:Solvinia.TrustDefender.Internal.NK",
					"com/solvinia/TrustDefender/internal/O:Solvinia.TrustDefender.Internal.O",
					"com/solvinia/TrustDefender/internal/P:Solvinia.TrustDefender.Internal.P",
					"com/solvinia/TrustDefender/internal/P$I:Solvinia.TrustDefender.Internal.P/I",
					"com/solvinia/TrustDefender/internal/P$L:Solvinia.TrustDefender.Internal.P/L",
					"com/solvinia/TrustDefender/internal/P$O:Solvinia.TrustDefender.Internal.P/O",
					"com/solvinia/TrustDefender/internal/PH:Solvinia.TrustDefender.Internal.PH",
					"com/solvinia/TrustDefender/internal/R:Solvinia.TrustDefender.Internal.R",
					"com/solvinia/TrustDefender/internal/R$O:Solvinia.TrustDefender.Internal.R/O",
					"com/solvinia/TrustDefender/internal/RI:Solvinia.TrustDefender.Internal.RI",
					"com/solvinia/TrustDefender/internal/TL:Solvinia.TrustDefender.Internal.TL",
					"com/solvinia/TrustDefender/internal/TN:Solvinia.TrustDefender.Internal.TN",
					"com/solvinia/TrustDefender/internal/U:Solvinia.TrustDefender.Internal.U",
					"com/solvinia/TrustDefender/internal/U$L:Solvinia.TrustDefender.Internal.U/L",
					"com/solvinia/TrustDefender/internal/VZ:Solvinia.TrustDefender.Internal.VZ",
					"com/solvinia/TrustDefender/internal/W:Solvinia.TrustDefender.Internal.W",
					"com/solvinia/TrustDefender/internal/WM:Solvinia.TrustDefender.Internal.NativeDispatcher",
					"com/solvinia/TrustDefender/internal/X:Solvinia.TrustDefender.Internal.ProfileMap",
					"com/solvinia/TrustDefender/internal/X7:Solvinia.TrustDefender.Internal.ProfileFactory",
					"com/solvinia/TrustDefender/internal/X7$E:Solvinia.TrustDefender.Internal.ProfileFactory/E",
					"com/solvinia/TrustDefender/internal/X7$L:Solvinia.TrustDefender.Internal.ProfileFactory/L",
					"com/solvinia/TrustDefender/internal/X7$O:Solvinia.TrustDefender.Internal.ProfileFactory/O",
					"com/solvinia/TrustDefender/internal/X7$W:Solvinia.TrustDefender.Internal.ProfileFactory/W",
					"com/solvinia/TrustDefender/internal/XU:Solvinia.TrustDefender.Internal.XU",
					"com/solvinia/TrustDefender/internal/XU$I:Solvinia.TrustDefender.Internal.XU/I",
					"com/solvinia/TrustDefender/internal/XU$O:Solvinia.TrustDefender.Internal.XU/O",
					"com/solvinia/TrustDefender/internal/XU$R:Solvinia.TrustDefender.Internal.XU/R",
					"com/solvinia/TrustDefender/internal/XU$T:Solvinia.TrustDefender.Internal.XU/T",
					"com/solvinia/TrustDefender/internal/XU$W:Solvinia.TrustDefender.Internal.XU/W",
					"com/solvinia/TrustDefender/internal/YB:Solvinia.TrustDefender.Internal.YB",
					"com/solvinia/TrustDefender/internal/YB$I:Solvinia.TrustDefender.Internal.YB/I",
					"com/solvinia/TrustDefender/internal/ZL:Solvinia.TrustDefender.Internal.ZL",
					"com/solvinia/TrustDefender/internal/ZL$L:Solvinia.TrustDefender.Internal.ZL/L",
				};
			}
			// Every nested level has its own entry, down to N$I$W, which is two levels deep and is
			// listed separately from N and N$I.
			return Lookup (package_com_solvinia_TrustDefender_internal_mappings, klass);
		}
	}
}
