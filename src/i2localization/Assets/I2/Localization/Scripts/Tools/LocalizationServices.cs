/*
 * Declares a contract for loading typed assets from bundles, a request struct that carries a
 * term's text and language codes together with result slots, and auto-translation flags.
 */
using UnityEngine;
using System;

namespace I2.Loc
{
	public interface IResourceManager_Bundles
	{
		T LoadFromBundle<T>( string path) where T : UnityEngine.Object ;
	}

    public struct TranslationRequest
    {
        public string               Term;
        public string               Text;
        public string               LanguageCode;
        public string[]             TargetLanguagesCode;
        public string[]             Results;
    }

    public enum TranslationFlag : byte
    {
        AutoTranslated_Normal = 0x01,
        AutoTranslated_Touch  = 0x02,
        /// <summary>
        /// All bits are set, so a bitwise AND with this value keeps both the Normal and Touch bits.
        /// </summary>
        AutoTranslated_All    = 0xff,
    }
}
