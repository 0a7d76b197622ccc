using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace SOLRIFEN.GeneralUtility
{
	/// <summary>
	/// Reads and writes the settings file (SOLRIFEN_Info.xml). A relative file name is taken from the
	/// program folder. Entries of configuration/section answer by their "name" (connectionString)
	/// or "key" (value) attribute; a text child answers every key. Connection values are stored
	/// encrypted with the key the caller passes.
	/// </summary>
	public static class GeneralFunction
	{
		/// <summary>The settings file's path; the callers spell its name in more than one case.</summary>
		static string FullName(string file)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
			if (File.Exists(path) || !Directory.Exists(Path.GetDirectoryName(path)))
				return path;
			foreach (string candidate in Directory.GetFiles(Path.GetDirectoryName(path)))
				if (string.Equals(Path.GetFileName(candidate), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase))
					return candidate;
			return path;
		}

		static XmlDocument Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.PreserveWhitespace = true;
			doc.Load(FullName(file));
			return doc;
		}

		/// <summary>The element or text node of section that answers key, or null.</summary>
		static XmlNode Find(XmlDocument doc, string section, string key)
		{
			foreach (XmlNode node in doc.SelectSingleNode("configuration/" + section).ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Text)
					return node;
				XmlElement e = node as XmlElement;
				if (e != null && (string.Equals(e.GetAttribute("name"), key, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(e.GetAttribute("key"), key, StringComparison.OrdinalIgnoreCase)))
					return e;
			}
			return null;
		}

		/// <summary>A match by "name" holds its value in connectionString, a match by "key" in value.</summary>
		static string ValueAttribute(XmlElement e, string key)
		{
			return string.Equals(e.GetAttribute("name"), key, StringComparison.OrdinalIgnoreCase) ? "connectionString" : "value";
		}

		public static string GetConfigXmlValue(string file, string section, string key)
		{
			XmlNode node = Find(Load(file), section, key);
			if (node == null)
				return "";
			XmlElement e = node as XmlElement;
			return e == null ? node.Value : e.GetAttribute(ValueAttribute(e, key));
		}

		/// <summary>Sets the value in memory; the caller saves the document. A missing key is not added.</summary>
		public static void SetConfigXmlValue(XmlDocument doc, string section, string key, string value)
		{
			XmlNode node = Find(doc, section, key);
			XmlElement e = node as XmlElement;
			if (e != null)
				e.SetAttribute(ValueAttribute(e, key), value);
			else if (node != null)
				node.Value = value;
		}

		/// <summary>Sets the value and saves the file.</summary>
		public static void SetConfigXmlValue(string file, string section, string key, string value)
		{
			XmlDocument doc = Load(file);
			SetConfigXmlValue(doc, section, key, value);
			doc.Save(FullName(file));
		}

		public static string GetConnectionStringByName(string file, string section, string name, string cryptKey)
		{
			string stored = GetConfigXmlValue(file, section, name);
			if (stored == "")
				return "";
			using (ICryptoTransform t = Cipher(cryptKey).CreateDecryptor())
			{
				byte[] data = Convert.FromBase64String(stored);
				return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
			}
		}

		/// <summary>Stores each value under its name in section, adding the entries that are missing.</summary>
		public static void SaveConnectionString(string file, string section, IList names, IList values, string cryptKey)
		{
			XmlDocument doc = Load(file);
			XmlNode parent = doc.SelectSingleNode("configuration/" + section);
			for (int i = 0; i < names.Count; i++)
			{
				string name = Convert.ToString(names[i]);
				XmlElement e = Find(doc, section, name) as XmlElement;
				if (e == null)
				{
					e = doc.CreateElement("add");
					e.SetAttribute("name", name);
					parent.AppendChild(e);
				}
				byte[] plain = Encoding.UTF8.GetBytes(Convert.ToString(values[i]));
				using (ICryptoTransform t = Cipher(cryptKey).CreateEncryptor())
					e.SetAttribute("connectionString", plain.Length == 0 ? "" : Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length)));
			}
			doc.Save(FullName(file));
		}

		/// <summary>AES with a key and IV drawn from the caller's key text.</summary>
		static SymmetricAlgorithm Cipher(string cryptKey)
		{
			Aes aes = Aes.Create();
			using (MD5 md5 = MD5.Create())
				aes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(cryptKey));
			aes.IV = aes.Key;
			return aes;
		}
	}
}
