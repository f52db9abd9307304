// Stand-in for the Unity engine (Resources and TextAsset: text files from a folder, no art); not the real library.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		static readonly string[] extensions = { ".xml", ".txt", ".csv", ".bytes", "" };

		// A TextAsset for a text file under Root, or null (art is never present).
		public static Object Load(string path)
		{
			foreach (string ext in extensions)
			{
				string file = Path.Combine(Root, path + ext);
				if (File.Exists(file)) return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
			}
			return null;
		}
	}
}
