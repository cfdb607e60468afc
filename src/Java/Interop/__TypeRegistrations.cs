/*
 * Registers no Java package mappings with TypeManager, since both arrays are empty. Lookup maps a
 * Java type name to a managed Type, or to null.
 */
#pragma warning disable 1591

namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{  },
					new System.Converter<string, System.Type>[]{  }
				);
		}

		static System.Type Lookup (string[] mappings, string javaType)
		{
			string value = TypeManager.LookupTypeMapping (mappings, javaType);
			return value == null ? null : System.Type.GetType (value);
		}
	}
}
