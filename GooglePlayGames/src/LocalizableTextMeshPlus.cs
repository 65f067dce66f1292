using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A TextMeshPlus that shows a term from the string table. The term may carry format arguments
/// (string.Format) and named values, written in the term's string as Strings.parameterPrefix +
/// name + Strings.parameterSuffix. Any change shows the text again.
/// </summary>
public class LocalizableTextMeshPlus : TextMeshPlus
{
	[SerializeField]
	private string term = "";
	private object[] formatArgs = new object[0];
	private Dictionary<string, string> values = new Dictionary<string, string>();

	public string key
	{
		set { SetTerm(value); }
	}

	public string LocalizationKey
	{
		set { SetTerm(value); }
	}

	public string stringId
	{
		set { SetTerm(value); }
	}

	public string ReferenceValue
	{
		get { return term; }
	}

	/// <summary>
	/// Named values, replacing the ones set before.
	/// </summary>
	public Dictionary<string, string> texts
	{
		set
		{
			values = value;
			Localize();
		}
	}

	/// <summary>
	/// Shows the fields one after another, numbers as they are and anything else as a term.
	/// </summary>
	public List<LocalizableObject.ConstructorField> constructor
	{
		set
		{
			string built = "";
			foreach (LocalizableObject.ConstructorField part in value)
				built += part.type == LocalizableObject.LocalizedObject.NUMBER ? part.value : StaticLookupTerm(part.value);
			text = built;
		}
	}

	public static string ResolveTerm(string term)
	{
		return StaticLookupTerm(term);
	}

	public override void SetTerm(string term)
	{
		this.term = term;
		Localize();
	}

	public void SetText(string term)
	{
		SetTerm(term);
	}

	public void SetKeyID(string term)
	{
		SetTerm(term);
	}

	public void SetReferenceValue(string term)
	{
		SetTerm(term);
	}

	public void SetFormatArgs(params object[] args)
	{
		formatArgs = args;
		Localize();
	}

	/// <summary>
	/// Sets one named value: a number as it is, anything else as a term.
	/// </summary>
	public void SetValue(uSuite.Parameter parameter)
	{
		string value = parameter.value.ToString();
		values[parameter.name] = parameter.type == LocalizableObject.LocalizedObject.NUMBER ? value : StaticLookupTerm(value);
		Localize();
	}

	/// <summary>
	/// Shows the term's string with the format arguments and named values filled in.
	/// </summary>
	public void Localize()
	{
		string localized = StaticLookupTerm(term);
		if (formatArgs.Length > 0)
			localized = string.Format(localized, formatArgs);
		foreach (KeyValuePair<string, string> value in values)
			localized = localized.Replace(Strings.parameterPrefix + value.Key + Strings.parameterSuffix, value.Value);
		text = localized;
	}
}
