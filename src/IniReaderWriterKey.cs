/// <summary>
/// Holds one ini key and value; ToString gives the line Key=Value.
/// </summary>
public class IniReaderWriterKey {
	public IniReaderWriterKey(string aKey, string aValue) {
		this.Key = aKey;
		this.Value = aValue;
	}

	public string Key {
		get;
		set;
	}

	public string Value {
		get;
		set;
	}

	public override string ToString() {
		return Key + "=" + Value;
	}
}
