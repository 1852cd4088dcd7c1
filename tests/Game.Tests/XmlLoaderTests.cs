/*
 * Tests that the loader keeps tables under a string key, with rows indexed by a chosen field: an
 * XML table whose second load under the same key is ignored, and a table rebuilt from
 * binary-serialized bytes that hold a JSON array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class XmlLoaderTests
{
	[Fact]
	public void XmlTableLoadsRowsByIndexAndTheFirstLoadOfAKeyWins()
	{
		// A fresh GUID key keeps this table apart from others held in the loader's static state.
		string key = "xml-" + Guid.NewGuid().ToString("N");
		ZendeNexXMLLoader.LoadDataWithXML(key, new TextAsset("<items><item id=\"a\" price=\"10\"/><item id=\"b\" price=\"20\"/></items>"), "id");
		// This load reuses the key with price 99 for row a, but the asserts expect 10, so it is
		// dropped.
		ZendeNexXMLLoader.LoadDataWithXML(key, new TextAsset("<items><item id=\"a\" price=\"99\"/></items>"), "id");

		Assert.True(ZendeNexXMLLoader.ContainsData(key));
		Assert.Equal(2, ZendeNexXMLLoader.GetTable(key).Count);
		Assert.Equal("20", (string)ZendeNexXMLLoader.GetRow(key, "b")["price"]);
		Assert.Equal("10", ZendeNexXMLLoader.GetValue(key, "a", "price"));

		ZendeNexXMLLoader.RemoveData(key);
		Assert.False(ZendeNexXMLLoader.ContainsData(key));
		// After removal, GetRow returns null instead of throwing.
		Assert.Null(ZendeNexXMLLoader.GetRow(key, "a"));
	}

	[Fact]
	public void SerializedTableLoadsFromItsBytes()
	{
		// The nested type is non-public, so reflection creates it and fills its jsonString field.
		Type fileType = typeof(ZendeNexXMLLoader).GetNestedType("JsonStringFile", BindingFlags.NonPublic);
		object file = Activator.CreateInstance(fileType, true);
		fileType.GetField("jsonString").SetValue(file, "[{\"id\":\"x\",\"name\":\"sword\"},{\"id\":\"y\",\"name\":\"shield\"}]");
		MemoryStream bytes = new MemoryStream();
#pragma warning disable SYSLIB0011
		new BinaryFormatter().Serialize(bytes, file);
#pragma warning restore SYSLIB0011

		string key = "bin-" + Guid.NewGuid().ToString("N");
		ZendeNexXMLLoader.LoadDataWithSerialize(key, bytes.ToArray(), "id");

		Assert.Equal("shield", ZendeNexXMLLoader.GetValue(key, "y", "name"));
	}
}
