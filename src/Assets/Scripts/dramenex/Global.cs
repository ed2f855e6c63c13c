/*
 * Holds the framework version string as one shared static field.
 */
using System;

namespace dramenex {
	public class dramenex {
	    public static string Version = "v10";
	}
}
