/*
 * Static helpers that read a whole text file, wrap a string in a stream, normalize paths, expand
 * escaped line breaks and find the folder of the executing assembly.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace BelsaTra.Utils
{
	public class GenUtils
	{
		public static string FileToString(string path) {
			try	{
				TextReader tr = new StreamReader(path);
				string strAll = tr.ReadToEnd();
				tr.Close();
				return strAll;
			}
			catch (Exception ex) {
				Logger.Instance().WriteLog(LogLevels.Debug,ex.Message);
			}
			return null;
		}

		public static Stream StreamFromString(string data) {
			// ASCII encoding turns each non-ASCII character into '?'.
			byte[] bytes = Encoding.ASCII.GetBytes(data);
			return new MemoryStream(bytes);
		}

		/// <summary>
		/// Lowercases the path, turns '/' into the platform separator and drops one trailing
		/// separator, so "C:/Data/" becomes "c:\data" on Windows.
		/// </summary>
		public static string NormalizePath(string path) {
			if (path == null)
				return path;
			string ret = path.ToLower();
			ret = ret.Replace('/',Path.DirectorySeparatorChar);
			if (ret.EndsWith(Path.DirectorySeparatorChar.ToString()))
				ret = ret.Substring(0,ret.Length-1);
			return ret;
		}

		public static string MakeMultiline(string str) {
			if (str == null || str == string.Empty)
				return str;
			// Replaces the two-character sequence backslash-n, not a real newline.
			return str.Replace("\\n", "\n");
		}

		public static string GetAppDir() {
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}
	}
}
