// Stand-in for the PlistCS plist reader (Plist.readPlistSource): parsing is handed on to the NuGet package plist-cil; not the original helper.
using System.Collections.Generic;
using System.Text;
using Claunia.PropertyList;

namespace PlistCS {
	public static class Plist {
		// A dict root comes back as Dictionary<string, object>; values are string, int (long when
		// too big), double, bool, DateTime, byte[], List<object> or Dictionary<string, object>.
		public static object readPlistSource (string source) {
			return ToPlain(PropertyListParser.Parse(Encoding.UTF8.GetBytes(source)));
		}

		static object ToPlain (NSObject value) {
			if (value is NSDictionary dict) {
				Dictionary<string, object> result = new Dictionary<string, object>();
				foreach (KeyValuePair<string, NSObject> entry in dict)
					result[entry.Key] = ToPlain(entry.Value);
				return result;
			}
			if (value is NSArray array) {
				List<object> result = new List<object>();
				foreach (NSObject item in array)
					result.Add(ToPlain(item));
				return result;
			}
			return value.ToObject();
		}
	}
}
