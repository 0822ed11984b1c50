/*
 * Static helpers that persist values with BinaryFormatter, either as Base64 strings or as files
 * under Application.persistentDataPath. Save and Load handle typed objects, and Load falls back to
 * a new, saved T when a file cannot be read. UpdateFile, AddOrUpdateKeysToLocal and
 * FindDocumentByKeyValueFromLocal write and read a single serialized string per file, so a file
 * holds only the last value written to it. SetSaveEnvironmentForIOS only sets a process
 * environment variable for the Mono runtime.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


/// <summary>
/// Description:
/// 
///  This class is used to save files to library and add or update datas to the file and retrive datas from it.
/// </summary>

public static class SerializedSave
{
	public static void SetSaveEnvironmentForIOS ()
	{
		Environment.SetEnvironmentVariable ("MONO_REFLECTION_SERIALIZER", "yes");
	}
	

	public static TData DeserializeFromString<TData> (string a_strObj)
	{
		// The input must be Base64 produced by SerializeToString for the same type. Malformed
		// Base64 throws FormatException, and a stored value of a different type throws
		// InvalidCastException.
		byte[] b = System.Convert.FromBase64String (a_strObj);
		using (var stream = new MemoryStream (b))
		{
			var tBinFormatter = new BinaryFormatter ();
			stream.Seek (0, SeekOrigin.Begin);
			return (TData)tBinFormatter.Deserialize (stream);
		}
	}
	

	public static string SerializeToString<TData> (TData a_tData)
	{
		using (var ms = new MemoryStream ())
		{
			var tBinFormatter = new BinaryFormatter ();
			tBinFormatter.Serialize (ms, a_tData);
			ms.Flush ();
			ms.Position = 0;
			return System.Convert.ToBase64String (ms.ToArray ());
		}
	}
	
	public static bool FileExist (string a_strFileName)
	{
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);
	

		if (File.Exists (savePath))
		{
			return true;
		}
		else
		{
			return false;

		}

	}
	
	/// <summary>
	/// Directory.GetFiles lists only the top level, so files in subfolders of persistentDataPath
	/// are kept.
	/// </summary>
	public static void DeleteAllFile()
	{
		string savePath = Application.persistentDataPath;
		
		Debug.Log("Delete All File " + savePath); 
		string[] fileNames= System.IO.Directory.GetFiles(savePath);
		foreach (var filename in fileNames)
		{
			File.Delete(filename);
		}



	}
	
	
	public static void DeleteFile(string a_strFileName)
	{
		
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);
		// File.Delete does not throw when the file is absent, so the existence check that follows
		// only logs the result.
		File.Delete (savePath);



		if (File.Exists (savePath))
		{
			Debug.Log("Flie Exists : " + savePath);
		}
		else
		{
			Debug.Log("Flie is not Exists ");
		}

	}
	
	
	public static void Save<T> (string a_strFileName, T a_tData) where T : new()
	{
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);
		Debug.Log(savePath);
		BinaryFormatter binaryFormatter  = new BinaryFormatter ();
		if (!File.Exists (savePath))
		{
			FileStream filestreamBlank = File.Create (savePath);
			filestreamBlank.Close ();
		}
		try
		{

			// OpenOrCreate writes from the start without truncating. Deserialize reads back just
			// one object, so any longer earlier content after it is never read.
			FileStream filestream = File.Open (savePath, FileMode.OpenOrCreate);
			binaryFormatter.Serialize (filestream, a_tData);
			filestream.Close ();
		}
		catch (Exception ex) 
		{
			Debug.Log ("Could not Serialize the file since: " 
				+ ex.Message 
				+ ex.StackTrace 
				+" Deleting the corrupt save file and resetting the values to default");
		}
	}
	
	
	/// <summary>
	/// When the file exists, a_tData is replaced with the stored value. If reading fails, the file
	/// is deleted, a_tData becomes new T() and that default is saved. When the file is missing,
	/// a_tData is left unchanged unless a_bMakeDefault is true, in which case a default is created
	/// and saved.
	/// </summary>
	public static void Load<T> (string a_strFileName, ref T a_tData, bool a_bMakeDefault = false) where T : new()
	{
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);
		if (File.Exists (savePath))
		{
			

			
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			FileStream fileStream = File.Open (savePath, FileMode.OpenOrCreate);
			try
			{
				// A file holding a different type fails this cast inside the try block, so it
				// takes the same reset path as corrupt bytes.
				a_tData = (T) binaryFormatter.Deserialize (fileStream);
				fileStream.Close ();
			}
			catch (Exception ex)
			{
				// The stream is closed before File.Delete so that the file handle is released and
				// the delete can go ahead.
				fileStream.Close ();
				Debug.Log ("Could not deserialize the file since: " 
					+ ex.Message 
					+ "Deleting the corrupt save file and resetting the values to default");
				File.Delete (savePath);
				a_tData = new T ();
				Save<T> (a_strFileName, a_tData);
			}
		} 
		else if (a_bMakeDefault)
		{
			
			a_tData = new T ();
			Save<T> (a_strFileName, a_tData);
		}
	}
	
	/// <summary>
	/// Only overwrites a file that already exists, storing the string itself as the serialized
	/// object. When the file is missing, the call just logs and creates nothing.
	/// </summary>
	public static void UpdateFile(string a_strFileName, string a_json)
	{
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);

		if (!File.Exists (savePath))
		{
			Debug.Log (a_strFileName + " File is not Exists. Can't Update any data");
		}
		else
		{
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			FileStream fileStream = File.Open (savePath, FileMode.OpenOrCreate);
			
			binaryFormatter.Serialize (fileStream, a_json);

			fileStream.Close ();
		}
		
	}

	public static string FindDocumentByKeyValueFromLocal(string a_strFileName)
	{
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);
		string fileData = string.Empty;
		if (File.Exists (savePath))
		{
			
			
			
			BinaryFormatter binaryFormatter = new BinaryFormatter ();
			FileStream fileStream = File.Open (savePath, FileMode.OpenOrCreate);
			try
			{
				// ToString turns whatever object was stored into text. On failure fileData stays
				// empty, so a missing file and an unreadable one both return string.Empty.
				fileData= binaryFormatter.Deserialize (fileStream).ToString ();
				
				fileStream.Close ();
			}
			catch (Exception ex)
			{
				Debug.Log ("Could not deserialize the file since: " 
					+ ex.Message 
					+ "Deleting the corrupt save file and resetting the values to default");
	
			}
		} 
		return fileData;
	}
	
	/// <summary>
	/// Creates the file if it is missing, then writes a_strValue as the only object that readers
	/// will deserialize. Despite the name, no keys are merged; the value replaces what was there.
	/// </summary>
	public static void AddOrUpdateKeysToLocal(string a_strFileName, string a_strValue)
	{
		string savePath = Path.Combine (Application.persistentDataPath, a_strFileName);
		
		BinaryFormatter binaryFormatter  = new BinaryFormatter ();
		FileStream filestream;
		if (!File.Exists (savePath))
		{
			filestream = File.Create (savePath);
		}
		else
		{
			filestream = File.Open (savePath, FileMode.OpenOrCreate);
		}
		
		
		binaryFormatter.Serialize (filestream, a_strValue);

		filestream.Close ();
	}
}
