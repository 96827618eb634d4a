/*
 * Declares a contract for looking up a named parameter's value and three enums: language-data
 * flags, spreadsheet update modes and the kinds of content a term can hold.
 */
using UnityEngine;
using System;
using I2.Loc.SimpleJSON;

namespace I2.Loc
{
	#region Interface 
    public interface ILocalizationParamsManager
    {
        string GetParameterValue(string Param);
    }
    #endregion Interface

    public enum eLanguageDataFlags 	{ DISABLED=1 };
	public enum eSpreadsheetUpdateMode	{ None, Replace, Merge, AddNewTerms };
	public enum eTermType			{ Text, Font, Texture, AudioClip, GameObject, Sprite, Material, Object };
}
