/*
 * Holds one INI section: a title and an ordered list of keys that may contain duplicates, where
 * edits and deletes act on the first key with a matching name.
 */
using System.Collections.Generic;

public class IniReaderWriterSection {
	private List<IniReaderWriterKey> listofkeys;

	public IniReaderWriterSection(string aTitle) {
		this.Title = aTitle;
		listofkeys = new List<IniReaderWriterKey>();
	}

	public string Title {
		get;
		set;
	}

	/// <summary>
	/// Returns the stored list itself, so callers that change it change this section.
	/// </summary>
	public List<IniReaderWriterKey> GetListOfKeys() {
		return listofkeys;
	}

	public void AddKey(string aKey, string aValue) {
		IniReaderWriterKey key = new IniReaderWriterKey(aKey, aValue);
		listofkeys.Add(key);
	}

	/// <summary>
	/// Throws InvalidIniDataException when no key has this name.
	/// </summary>
	public void ChangeKey(string aKey, string aValue) {
		foreach(IniReaderWriterKey key in listofkeys) {
			if(key.Key == aKey) {
				key.Value = aValue;
				return;
			}
		}

		throw new InvalidIniDataException(string.Format("Key {0} does not exist.", aKey));
	}

	/// <summary>
	/// Returns right after RemoveAt so the foreach never continues over the changed list; a missing
	/// key is ignored.
	/// </summary>
	public void DeleteKey(string aKey) {
		int currentKeyNumber = -1;
		foreach(IniReaderWriterKey key in listofkeys) {
			currentKeyNumber++;
			if(key.Key == aKey) {
				listofkeys.RemoveAt(currentKeyNumber);
				return;
			}
		}
	}

	public int GetNumberOfKeys() {
		return listofkeys.Count;
	}

	public override string ToString() {
		return "[" + Title + "]";
	}
}
