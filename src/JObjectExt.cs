using Newtonsoft.Json.Linq;

/// <summary>
/// Reading back what AddData wrote: every GetData goes through GetDataVerif, which keeps the
/// current value when a save has no such key (an older save, or a value written only sometimes).
/// </summary>
public static class JObjectExt
{
	// -------------------------------------
	// Read
	// -------------------------------------
	/// <summary>
	/// When the key is present its value is converted to T (ToObject) and written into oValue;
	/// otherwise oValue is left as it is. A saved null clears a reference but leaves a value type
	/// as it is.
	/// </summary>
	public static void GetDataVerif<T>(this JObject oData, string sKey, ref T oValue)
	{
		JToken oToken;
		if (!oData.TryGetValue(sKey, out oToken) || oToken == null)
		{
			return;
		}
		if (oToken.Type == JTokenType.Null)
		{
			if (default(T) == null)
			{
				oValue = default(T);
			}
			return;
		}
		oValue = oToken.ToObject<T>();
	}
}
