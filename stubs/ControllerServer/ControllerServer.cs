// Stand-in for the game's controller web page (client/controllerPage.aspx), its in-app verification only.
// It reads the posted form field callParams (RequestBuilder.GetInAppVerifyRequestObject's JSON), checks the
// purchase the way the billing stand-in signs it (Base64 of SHA-256 of jsonData) and answers the
// FinalServerResponse JSON, Base64 of UTF-8 as ServerConstants.GetDecryptedText undoes. The request carries
// no balances, so it keeps each IMEI's bought gold and cash in memory, from 0, and answers those totals.
//   dotnet run --project stubs/ControllerServer [-- port]   (default 8090, on 127.0.0.1)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public class ControllerServer : IDisposable
{
	static readonly Dictionary<string, int> gold = new Dictionary<string, int> { ["coins1"] = 15, ["coins2"] = 40, ["coins3"] = 80,
		["coins4"] = 160, ["coins5"] = 250, ["coins6"] = 450, ["coins7"] = 700, ["coins8"] = 1000, ["adremoval"] = 0 };
	static readonly Dictionary<string, int> cash = new Dictionary<string, int> { ["cash1"] = 2070, ["cash2"] = 5520, ["cash3"] = 11040,
		["cash4"] = 22080, ["cash5"] = 34500, ["cash6"] = 62100, ["cash7"] = 96600, ["cash8"] = 138000 };

	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, int[]> balances = new Dictionary<string, int[]>();
	public readonly string Url;

	public static int Main(string[] args)
	{
		using (ControllerServer server = Start(args.Length > 0 ? int.Parse(args[0]) : 8090))
		{
			Console.WriteLine("Controller stand-in: SNIPER_CONTROLLER_URL=" + server.Url);
			Thread.Sleep(Timeout.Infinite);
		}
		return 0;
	}

	public static ControllerServer Start(int port)
	{
		return new ControllerServer(port);
	}

	ControllerServer(int port)
	{
		Url = "http://127.0.0.1:" + port + "/client/controllerPage.aspx";
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(serve);
	}

	public void Dispose()
	{
		listener.Close();
	}

	async Task serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext c;
			try { c = await listener.GetContextAsync(); } catch (Exception) { return; }
			string form = new StreamReader(c.Request.InputStream).ReadToEnd(), callParams = null;
			foreach (string field in form.Split('&'))
				if (field.StartsWith("callParams="))
					callParams = Uri.UnescapeDataString(field.Substring(11).Replace('+', ' '));
			byte[] body = Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(answer(callParams))));
			c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}
	}

	string answer(string callParams)
	{
		string sku = null, imei = "";
		try
		{
			JsonElement p = JsonDocument.Parse(callParams).RootElement.GetProperty("call_params");
			string data = p.GetProperty("jsonData").GetString();
			imei = p.GetProperty("imeiNumber").GetString() ?? "";
			string signed = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(data)));
			JsonElement purchase = JsonDocument.Parse(data).RootElement;
			if (p.GetProperty("signature").GetString() == signed && purchase.GetProperty("purchaseState").GetInt32() == 0)
				sku = purchase.GetProperty("productId").GetString();
		}
		catch (Exception) { }
		if (sku == null || !gold.ContainsKey(sku) && !cash.ContainsKey(sku))
			return response("{\"info\":{\"1\":\"Purchase not verified.\"}}", null);
		lock (balances)
		{
			int[] b;
			if (!balances.TryGetValue(imei, out b))
				balances[imei] = b = new int[2];
			b[0] += gold.GetValueOrDefault(sku);
			b[1] += cash.GetValueOrDefault(sku);
			return response("{\"info\":{\"0\":\"Success\"}}", "{\"gold\":" + b[0] + ",\"CashInHand\":" + b[1] + "}");
		}
	}

	static string response(string status, string inApp)
	{
		Dictionary<string, string> r = new Dictionary<string, string> { ["ResponseStatus"] = status };
		if (inApp != null)
			r["InAppPurchase"] = inApp;
		return JsonSerializer.Serialize(new { ServerResponse = new { Response = r } });
	}
}
