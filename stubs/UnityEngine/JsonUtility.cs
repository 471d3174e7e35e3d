// Part of the stand-in for the Unity engine: an object's public fields as JSON, handed on to System.Text.Json.
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		private static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object aObject)
		{
			return JsonSerializer.Serialize(aObject, aObject.GetType(), sOptions);
		}

		// The fields the text names take its values; the others keep theirs.
		public static void FromJsonOverwrite(string aJson, object aObjectToOverwrite)
		{
			using (JsonDocument lDocument = JsonDocument.Parse(aJson))
			{
				foreach (JsonProperty lProperty in lDocument.RootElement.EnumerateObject())
				{
					FieldInfo lField = aObjectToOverwrite.GetType().GetField(lProperty.Name, BindingFlags.Public | BindingFlags.Instance);
					if (lField != null)
					{
						lField.SetValue(aObjectToOverwrite, lProperty.Value.Deserialize(lField.FieldType, sOptions));
					}
				}
			}
		}
	}
}
