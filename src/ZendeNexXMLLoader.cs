/*
 * Loads data tables from XML or serialized JSON assets into one process-wide store keyed by table
 * name, and serves whole tables, rows or single values from it. A table can carry an index that
 * maps a column value to a row position. Each loader component loads its Inspector entries in
 * Awake and removes in OnDestroy only the tables it added itself, unless they are marked to stay.
 * Loading is first-wins: a key already present is never reloaded or replaced.
 */
using System.Collections;
using System.IO;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;

public class ZendeNexXMLLoader : UnityEngine.MonoBehaviour {
	
	[System.Serializable]
	public class XMLData {
		/// <summary>
		/// When true, the table stays in the store after this component is destroyed; this is
		/// unrelated to Unity's DontDestroyOnLoad.
		/// </summary>
		public bool dontDestroyOnLoad = false;
		public string tableKey;
		public string indexKey;		//this is child node index, you can get a row from this index
		public UnityEngine.TextAsset xmlData;
		/// <summary>
		/// Preferred over xmlData when both are set.
		/// </summary>
		public UnityEngine.TextAsset serializeData;
	}
	
	public XMLData[] xmlDatas;
	
	/// <summary>
	/// Per entry, true when the table was absent before this component's Awake, so OnDestroy
	/// removes only tables it actually added.
	/// </summary>
	private bool[] ownedTables;
	
	/// <summary>
	/// Expects the table to be loaded; the result is the whole row list.
	/// </summary>
	public static LitJson.JsonData GetTable(string tableKey){
		JsonTable dataTable = (JsonTable) XmlDataBase.DB().xmlTable[tableKey];
		return dataTable.data;
	}
	
	/// <summary>
	/// Returns null for an unknown table; the row position comes from the index built with the
	/// table's indexKey.
	/// </summary>
	public static LitJson.JsonData GetRow(string tableKey, string indexKey){
		JsonTable dataTable = (JsonTable) XmlDataBase.DB().xmlTable[tableKey];
		if(dataTable == null){
			return null;
		}
		return dataTable.data[(int) dataTable.indexTable[indexKey] ];
	}
	
	/// <summary>
	/// The cell is converted to a string through LitJson's JsonData conversion.
	/// </summary>
	public static string GetValue(string tableKey, string indexKey, string colKey){
		LitJson.JsonData row = GetRow(tableKey, indexKey);
		return (string) row[colKey];
	}
	
	public static void LoadDataWithXML(string tableKey, UnityEngine.TextAsset xmlData, string indexKey=null){
		// An existing key makes this a no-op, so the first data loaded under a key is kept.
		if(XmlDataBase.DB().xmlTable.Contains(tableKey)){
			return;
		}
		
		XmlTextReader reader = new XmlTextReader(new StringReader(xmlData.text));
		// Stops the reader from resolving external resources referenced by the XML.
		reader.XmlResolver = null;
		LitJson.JsonData data = parseXMLToJson(reader);
		XmlDataBase.DB().xmlTable.Add(tableKey, createJsonTable(data, indexKey) );
	}
	
	/// <summary>
	/// The bytes must hold a BinaryFormatter-serialized JsonStringFile whose jsonString is the
	/// table JSON.
	/// </summary>
	public static void LoadDataWithSerialize(string tableKey, byte[] bytes, string indexKey=null){
		if(XmlDataBase.DB().xmlTable.Contains(tableKey)){
			return;
		}
		BinaryFormatter formatter = new BinaryFormatter();
		// The binder lets the formatter resolve only JsonStringFile and throws
		// SerializationException for any other type name.
		formatter.Binder = new JsonStringFileBinder();
		Stream stream = new MemoryStream(bytes);
		JsonStringFile file = (JsonStringFile) formatter.Deserialize(stream);
		LitJson.JsonData data = LitJson.JsonMapper.ToObject(file.jsonString);
		XmlDataBase.DB().xmlTable.Add(tableKey, createJsonTable(data, indexKey) );
	}
	
	public static bool ContainsData(string tableKey){
		return XmlDataBase.DB().xmlTable.Contains(tableKey);
	}
	
	public static void RemoveData(string tableKey){
		XmlDataBase.DB().xmlTable.Remove(tableKey);
	}
	
	/// <summary>
	/// Converts the root element's direct children into a JSON list, each child becoming an object
	/// of its attribute strings; text content is not read. Example: &lt;t&gt;&lt;r id="a"/&gt;&lt;r
	/// id="b"/&gt;&lt;/t&gt; gives [{"id":"a"},{"id":"b"}].
	/// </summary>
	private static LitJson.JsonData parseXMLToJson(XmlTextReader reader){
		bool bRoot = true;
		LitJson.JsonData jsonData = new LitJson.JsonData();
		
		LitJson.JsonData currentNode
			= null;
		LitJson.JsonData parentNode
			= null;
		bool isEmptyNode = false;
		
		while(reader.Read()){
			switch(reader.NodeType){
			case XmlNodeType.Element:	// The node is an Element. 
				// The first element becomes the returned object itself, not a child of it.
				if(bRoot){
					currentNode = jsonData;
					bRoot = false;
				}
				else {
					// Only one parent level is tracked, not a stack, so the parent link is what
					// EndElement and empty elements return to.
					parentNode = currentNode;
					currentNode = new LitJson.JsonData();
					parentNode.Add(currentNode);
				}
				
				isEmptyNode
					= reader.IsEmptyElement;
				
				// Read the attributes.
				while(reader.MoveToNextAttribute()){
					currentNode[reader.Name] = reader.Value;
				}
				
				// A self-closing element raises no EndElement, so the step back to the parent
				// happens here.
				if(isEmptyNode){
					currentNode = parentNode;
				}
				
				break;
			case XmlNodeType.EndElement:
				currentNode = parentNode;
				break;
			}
		}	//while(reader.Read())
		
		return jsonData;
	}
	
	/// <summary>
	/// Maps each row's indexKey value to its position; with the list above and indexKey "id", the
	/// index is {"a":0,"b":1}. A null or empty indexKey gives an empty index.
	/// </summary>
	private static JsonTable createJsonTable(LitJson.JsonData data, string indexKey){
		Hashtable table = new Hashtable();
		
		if(indexKey != null && indexKey != string.Empty){
			for(int i=0 ; i < data.Count ; ++i){
				LitJson.JsonData child = data[i];
				if(!((IDictionary) child).Contains(indexKey)){
					continue;
				}
				// Rows without the key are skipped; two rows with the same key value make
				// Hashtable.Add throw.
				table.Add(
					(string) child[indexKey],
					i
				);
			}
		}
		
		JsonTable jsonTable = new JsonTable();
		
		jsonTable.indexTable = table;
		jsonTable.data = data;
		
		return jsonTable;
	}

	private void Awake(){
		ownedTables = new bool[xmlDatas.Length];
		for(int i=0 ; i < xmlDatas.Length ; ++i){
			// Checked before loading, so a second entry with the same tableKey counts as not
			// owned.
			ownedTables[i] = !ContainsData(xmlDatas[i].tableKey);
			if(xmlDatas[i].serializeData != null){
				LoadDataWithSerialize(
					xmlDatas[i].tableKey,
					xmlDatas[i].serializeData.bytes,
					xmlDatas[i].indexKey
				);
			}
			else if(xmlDatas[i].xmlData != null){
				LoadDataWithXML(
					xmlDatas[i].tableKey,
					xmlDatas[i].xmlData,
					xmlDatas[i].indexKey
				);
			}
		}
	}
	
	/// <summary>
	/// Tables loaded by another loader first, or marked to stay, are left in place.
	/// </summary>
	private void OnDestroy(){
		for(int i=0 ; i < xmlDatas.Length ; ++i){
			if(xmlDatas[i].dontDestroyOnLoad || !ownedTables[i]){
				continue;
			}
			RemoveData(xmlDatas[i].tableKey);
		}
	}
	
	[System.Serializable]
	private class JsonStringFile {
		public string jsonString;
	}
	
	private class JsonStringFileBinder : System.Runtime.Serialization.SerializationBinder {
		public override System.Type BindToType(string assemblyName, string typeName){
			if(typeName == typeof(JsonStringFile).FullName){
				return typeof(JsonStringFile);
			}
			throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
		}
	}
	
	private class JsonTable {
		public Hashtable indexTable;
		public LitJson.JsonData data;
	}
	
	/// <summary>
	/// Lazily created on first DB() call and shared by every loader and static method for the life
	/// of the process.
	/// </summary>
	private class XmlDataBase {
		private static XmlDataBase database = null;
		
		public Hashtable xmlTable;
		
		private XmlDataBase(){
			xmlTable = new Hashtable();
		}
		
		public static XmlDataBase DB(){
			if(database == null){
				database = new XmlDataBase();
			}
			return database;
		}
	}
}
