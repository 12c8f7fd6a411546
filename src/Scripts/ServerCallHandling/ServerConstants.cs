using System;
using System.Text;
using Newtonsoft.Json;

public static class ServerConstants
{
	public enum ResponceStatusCodes { Success, NoResponce, ForceUpdateBuild, UserDoesNotExist, DuplicateEmail, DuplicateValues_EMAIL_IMEI_NAME, StoreNotEnoughCash, StoreNotEnoughGold, NotEnoughEnergy }

	public static string IMEI_VALUE = "testimei";
	public static string SessionID = "";

	public static string GetJSONFromObject(object obj)
	{
		return JsonConvert.SerializeObject(obj);
	}

	public static T GetValueFromJSON<T>(string json)
	{
		return JsonConvert.DeserializeObject<T>(json);
	}

	// the controller server's answers are Base64 of UTF-8 text
	public static string GetDecryptedText(string text)
	{
		return Encoding.UTF8.GetString(Convert.FromBase64String(text));
	}

	public static bool ValidateGangName(string name)
	{
		if (name.Length == 0)
			return false;
		foreach (char c in name)
			if (!char.IsLetterOrDigit(c) && c != ' ' && c != '_')
				return false;
		return true;
	}
}
