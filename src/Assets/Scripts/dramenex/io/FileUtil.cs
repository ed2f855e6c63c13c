/*
 * Builds paths under Unity's data folders and reads or writes whole text files or single lines.
 * Whole-file calls resolve their path against persistentDataPath, while the line-based calls use
 * the path exactly as given.
 */
using UnityEngine;
using System.IO;



namespace dramenex.io{
	public class FileUtil {


		public FileUtil() {

		}
		
		public static string getAppPath() {
			string path = Application.dataPath;
			return path;
		}
		
		public static string getStreamingAsets() {
			string path = "jar:file://" + Application.dataPath + "!/assets";
			return path;
		}
		

		public static string getPath(string path) {
			return getPath(path, PathMode.AssetsData);
		}
		
		public static string getPath(string path, PathMode mode) {
			// AppData maps to persistentDataPath; every other mode, including the default
			// AssetsData, maps to streamingAssetsPath.
			string root = mode == PathMode.AppData ? Application.persistentDataPath : Application.streamingAssetsPath;
			path = root + "/" + path;
			return path;
		}
		
		public static string readString(string path) {
			path = getPath (path, PathMode.AppData);
			if (!File.Exists (path)) {
				return string.Empty;
			}

			string s = File.ReadAllText (path);
			return s;
		}
		
		public static string readString(string path, int line) {
			string[] ss = File.ReadAllLines(path);
			if (line <= 0 || line > ss.Length) {
				return string.Empty;
			}
			return ss[line-1];
		}
		
		public static void writeString(string path, string data) {
			path = getPath (path, PathMode.AppData);
			File.WriteAllText (path, data);
		}

		public static void writeString(string path, string data, int line) {
			FileStream vFS = null;
			// A missing file is only created empty; data is not written in that case.
			if (!File.Exists(path)) {
				vFS = File.Create(path);
				vFS.Close();
			}
			else {
				vFS = File.Open(path,FileMode.Open);
				vFS.Close();
			
				string[] ss = File.ReadAllLines(path);
				if (line > 0 && line <= ss.Length) {
					ss[line-1] = data;
					File.WriteAllLines(path,ss);
				}
			}
		}

		public enum PathMode
		{
			AssetsData,
			AppData,
		}
	}
}
