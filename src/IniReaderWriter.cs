/*
 * Reads an INI-style file into an ordered list of sections, each holding an ordered list of keys,
 * and supports lookups, edits and writing the data back out. ReadIniFile fills the list, the query
 * and edit methods find sections and keys by exact title with the first match winning, and
 * RewriteIniFile writes sections and keys in list order.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class IniReaderWriter {
	private string inifileopened;

	/// <summary>
	/// Only the space character counts, so a line holding a tab is not skipped; an empty line
	/// returns true.
	/// </summary>
	private bool ConsistsOfWhiteSpace(string s) {
		foreach(char c in s) {
			if(c != ' ')
				return false;
		}
		return true;
	}

	private List<IniReaderWriterSection> listofsections;

	public IniReaderWriter() {
		inifileopened = null;
		listofsections = new List<IniReaderWriterSection>();
	}

	public IniReaderWriter(string aFile) {
		inifileopened = null;
		listofsections = new List<IniReaderWriterSection>();
		ReadIniFile(aFile);
	}

	/// <summary>
	/// Appends what it reads to the sections already held. A line with both '[' and ']' opens a
	/// section named by the text between the first '[' and the first ']', e.g. "[Main] x" gives
	/// "Main". Any other non-blank line must split on '=' into exactly two non-empty parts, so
	/// "a=b=c" and "key=" both throw, and a key line before any section throws too.
	/// </summary>
	public void ReadIniFile(string aFilePath) {
		using(StreamReader streamReader = new StreamReader(aFilePath)) {
			inifileopened = aFilePath;

			string line;
			uint lineCounter = 0;
			int currentSection = -1;
			while((line = streamReader.ReadLine()) != null) {
				lineCounter++;

				if(ConsistsOfWhiteSpace(line)) {
					continue;
				}
				else if(line.Contains("[") && line.Contains("]")) {
					IniReaderWriterSection section = new IniReaderWriterSection(line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1));
					listofsections.Add(section);
					currentSection++;
				}
				else {
					string[] keyAndValue;
					char[] charDelimiters = {'='};

					keyAndValue = line.Split(charDelimiters, StringSplitOptions.RemoveEmptyEntries);

					if(keyAndValue.Length != 2) {
						throw new InvalidIniDataException(string.Format("Invalid format of data on the line {0}.", lineCounter));
					}

					if(listofsections.Count == 0) {
						throw new InvalidIniDataException(string.Format("Line {0} is not inside valid section.", lineCounter));
					}

					// Key and value are trimmed, so "name = Foo" stores "name" and "Foo".
					listofsections[currentSection].AddKey(keyAndValue[0].Trim(), keyAndValue[1].Trim());
				}
			}
		}
	}

	/// <summary>
	/// Returns null when the section or the key is missing; with duplicate titles or keys only the
	/// first is found.
	/// </summary>
	public string GetKeyValue(string aSection, string aKey) {
		foreach(IniReaderWriterSection section in listofsections) {
			if(section.Title == aSection) {
				foreach(IniReaderWriterKey key in section.GetListOfKeys()) {
					if(key.Key == aKey) {
						return key.Value;
					}
				}
			}
		}
		return null;
	}

	public string GetIniFileLoaded() {
		return inifileopened;
	}

	/// <summary>
	/// Returns null when the index is past the last section.
	/// </summary>
	public string GetSectionName(int aNumber) {
		if(aNumber < listofsections.Count) {
			return listofsections[aNumber].Title;
		}
		return null;
	}

	public int GetNumberOfSections() {
		return listofsections.Count;
	}

	public int GetNumberOfKeysInSection(string aSection) {
		foreach(IniReaderWriterSection section in listofsections) {
			if(section.Title == aSection) {
				return section.GetNumberOfKeys();
			}
		}
		return 0;
	}

	public void AddNewSection(string aSectionName) {
		IniReaderWriterSection section = new IniReaderWriterSection(aSectionName);
		listofsections.Add(section);
	}

	/// <summary>
	/// Throws when the section does not exist; the key is added even if one with that name already
	/// exists.
	/// </summary>
	public void AddNewKey(string aSectionName, string aKeyName, string aKeyValue) {
		foreach(IniReaderWriterSection section in listofsections) {
			if(section.Title == aSectionName) {
				section.AddKey(aKeyName, aKeyValue);
				return;
			}
		}

		throw new InvalidIniDataException(string.Format("Section {0} does not exist.", aSectionName));
	}

	public void ChangeKeyValue(string aSectionName, string aKeyName, string aKeyValue) {
		foreach(IniReaderWriterSection section in listofsections) {
			if(section.Title == aSectionName) {
				section.ChangeKey(aKeyName, aKeyValue);
				return;
			}
		}

		throw new InvalidIniDataException(string.Format("Section {0} does not exist.", aSectionName));
	}

	/// <summary>
	/// Overwrites the file, puts a blank line between sections, and writes each section header
	/// followed by its keys.
	/// </summary>
	public void RewriteIniFile(string aFilePath) {
		using(StreamWriter streamWriter = new StreamWriter(aFilePath, false)) {
			int currentSectionNumber = -1;
			foreach(IniReaderWriterSection section in listofsections) {
				currentSectionNumber++;

				if(currentSectionNumber != 0) {
					streamWriter.WriteLine();
				}

				streamWriter.WriteLine(section.ToString());

				foreach(IniReaderWriterKey key in section.GetListOfKeys()) {
					streamWriter.WriteLine(key.ToString());
				}
			}
		}
	}

	public bool CheckIfEmpty() {
		if(listofsections.Count == 0) {
			return true;
		}
		else {
			return false;
		}
	}

	public void FlushIniData() {
		for(int i = listofsections.Count - 1; i >= 0; i--) {
			listofsections.RemoveAt(i);
		}
	}

	/// <summary>
	/// Removes only the first section with that title and returns at once, since changing the list
	/// and then continuing the foreach would throw; a missing title is ignored.
	/// </summary>
	public void DeleteSection(string aSectionName) {
		int currentSectionNumber = -1;
		foreach(IniReaderWriterSection section in listofsections) {
			currentSectionNumber++;
			if(section.Title == aSectionName) {
				listofsections.RemoveAt(currentSectionNumber);
				return;
			}
		}
	}

	public void DeleteKey(string aSectionName, string aKeyName) {
		foreach(IniReaderWriterSection section in listofsections) {
			if(section.Title == aSectionName) {
				section.DeleteKey(aKeyName);
				return;
			}
		}
	}

	/// <summary>
	/// Gives the path last passed to ReadIniFile, or "None" when nothing was read.
	/// </summary>
	public override string ToString() {
		if(string.IsNullOrEmpty(inifileopened)) {
			return "None";
		}
		else {
			return inifileopened;
		}
	}
}
