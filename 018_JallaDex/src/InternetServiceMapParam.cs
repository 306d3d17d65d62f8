/*
 * Holds the settings for one internet map provider (type, caption, image and license key) and
 * moves the keys between an ini file and the shared GRFactory.LicenseKeys dictionary. ReadFromFile
 * fills each item's Key from the file's keys section, and SaveToFile writes the keys back.
 * UpdateCore copies them into the dictionary for the Google and Yandex types, so a key reaches the
 * routing factory only once UpdateCore is called with the array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GarraTix;
using GeoClasses;
using BrariNo.GeoRouting;

namespace JallaDex;

public class InternetServiceMapParam
{
	public const string IniFileName = "MapInternetServices.ini";

	private const string IniSectionKeys = "[keys]";

	private string _Caption;

	private string _Key;

	public Image image;

	internal InternetServiceMapType type;

	[Translatable]
	public string Caption
	{
		get
		{
			return _Caption;
		}
		set
		{
			_Caption = value;
		}
	}

	public string Key
	{
		get
		{
			return _Key;
		}
		set
		{
			_Key = value;
		}
	}

	public InternetServiceMapParam(InternetServiceMapType Type, string Caption, Image image)
	{
		type = Type;
		// The key starts empty, so until ReadFromFile or the Key setter supplies one, UpdateCore
		// treats this entry as having no key.
		Key = string.Empty;
		this.Caption = Caption;
		this.image = image;
	}

	public static void UpdateCore(InternetServiceMapParam[] array)
	{
		if (array == null)
		{
			return;
		}
		foreach (InternetServiceMapParam internetServiceMapParam in array)
		{
			// A null or empty key removes any existing license entry for the matching provider
			// instead of storing an empty string. Types other than GOOGLE and YANDEX are skipped
			// in both branches.
			if (string.IsNullOrEmpty(internetServiceMapParam.Key))
			{
				InternetServiceMapType internetServiceMapType = internetServiceMapParam.type;
				if (internetServiceMapType == InternetServiceMapType.GOOGLE)
				{
					if (GRFactory.LicenseKeys.ContainsKey(GRType.Google))
					{
						GRFactory.LicenseKeys.Remove(GRType.Google);
					}
				}
				else if (internetServiceMapType == InternetServiceMapType.YANDEX)
				{
					if (GRFactory.LicenseKeys.ContainsKey(GRType.Yandex))
					{
						GRFactory.LicenseKeys.Remove(GRType.Yandex);
					}
				}
				continue;
			}
			InternetServiceMapType internetServiceMapType2 = internetServiceMapParam.type;
			if (internetServiceMapType2 == InternetServiceMapType.GOOGLE)
			{
				// Indexer assignment replaces an existing key, and Add is used only when the key
				// is absent, because Add throws on a duplicate.
				if (GRFactory.LicenseKeys.ContainsKey(GRType.Google))
				{
					GRFactory.LicenseKeys[GRType.Google] = internetServiceMapParam.Key;
				}
				else
				{
					GRFactory.LicenseKeys.Add(GRType.Google, internetServiceMapParam.Key);
				}
			}
			else if (internetServiceMapType2 == InternetServiceMapType.YANDEX)
			{
				if (GRFactory.LicenseKeys.ContainsKey(GRType.Yandex))
				{
					GRFactory.LicenseKeys[GRType.Yandex] = internetServiceMapParam.Key;
				}
				else
				{
					GRFactory.LicenseKeys.Add(GRType.Yandex, internetServiceMapParam.Key);
				}
			}
		}
	}

	public static bool SaveToFile(string path, InternetServiceMapParam[] array, IZennoDor shellProvider)
	{
		if (array == null || array.Length == 0)
		{
			return false;
		}
		try
		{
			List<string> list = new List<string>();
			list.Add(IniSectionKeys);
			foreach (InternetServiceMapParam internetServiceMapParam in array)
			{
				// Each line uses the enum name as the ini key. For example, type GOOGLE with Key
				// abc gives GOOGLE=abc, and an empty key still writes GOOGLE=.
				list.Add($"{internetServiceMapParam.type}={internetServiceMapParam.Key}");
			}
			File.WriteAllLines(path, list);
			return true;
		}
		catch (Exception ex)
		{
			shellProvider.Logger.LogError(ex.Message);
			return false;
		}
	}

	public static bool ReadFromFile(string path, InternetServiceMapParam[] array, IZennoDor shellProvider)
	{
		if (array == null || array.Length == 0)
		{
			return false;
		}
		try
		{
			MapsIniFile mapsIniFile = new MapsIniFile(path);
			for (int i = 0; i < array.Length; i++)
			{
				InternetServiceMapParam internetServiceMapParam = array[i];
				// This section literal must match IniSectionKeys written by SaveToFile, and the
				// entry is looked up by the enum name.
				internetServiceMapParam.Key = mapsIniFile.GetParam("[keys]", $"{internetServiceMapParam.type}");
			}
			return true;
		}
		catch (Exception ex)
		{
			shellProvider.Logger.LogError(ex.Message);
			return false;
		}
	}
}
