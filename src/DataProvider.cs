/*
 * Builds item catalogues, one per category, as dictionaries keyed by a numeric string that equals
 * each item's first constructor argument. Every getter allocates a fresh Dictionary and fresh
 * BaseItem objects on each call, so a caller may change what it gets without affecting the next
 * call. Nine category getters share one pattern: eight entries keyed "0" to "7", all with the same
 * name string, CurrencyType.Default and 0, and a boolean that is false for "0" to "2" and true for
 * "3" to "7". The character getter differs, with three entries and distinct names.
 */
using System.Collections.Generic;

/// <summary>
/// Static holder with no fields, so calls share no state and the getters can be called in any
/// order.
/// </summary>
public static class DataProvider {
    /// <summary>
    /// Returns eight Blushon entries. Lookups must use the exact strings "0" through "7": a key
    /// such as "08" finds nothing, the indexer then throws KeyNotFoundException, and TryGetValue
    /// returns false.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBlushonDictionary() {
        // Dictionary.Add throws ArgumentException on a repeated key, so each key within a getter
        // must stay distinct; a ninth entry would need a new key such as "8".
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Blushon", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Blushon", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "Blushon", BaseItem.CurrencyType.Default, 0, false));
        // From here on the boolean argument is true; "0", "1" and "2" are the only entries in this
        // category built with false.
        dictionary.Add("3", new BaseItem("3", "Blushon", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "Blushon", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "Blushon", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "Blushon", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "Blushon", BaseItem.CurrencyType.Default, 0, true));

        // The caller owns the returned dictionary, and since the items are also created per call,
        // two calls never share BaseItem instances.
        return dictionary;
    }

    /// <summary>
    /// Same layout as the Blushon set under the name "EarRings"; all eight entries share one name
    /// string, so only the key tells them apart.
    /// </summary>
    public static Dictionary<string, BaseItem> GetEarRingsDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "EarRings", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "EarRings", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "EarRings", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "EarRings", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "EarRings", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "EarRings", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "EarRings", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "EarRings", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }


    /// <summary>
    /// EyeBrow set: keys "0" to "7", with the flag false on the first three and true on the
    /// remaining five.
    /// </summary>
    public static Dictionary<string, BaseItem> GetEyeBrowDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "EyeBrow", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "EyeBrow", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "EyeBrow", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "EyeBrow", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "EyeBrow", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "EyeBrow", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "EyeBrow", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "EyeBrow", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Mascara set, built the same way; each getter has its own literal entries, so editing the
    /// flags here leaves every other category untouched.
    /// </summary>
    public static Dictionary<string, BaseItem> GetMascaraDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Mascara", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Mascara", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "Mascara", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "Mascara", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "Mascara", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "Mascara", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "Mascara", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "Mascara", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Hairs set with eight entries; Count on the result is 8, so a caller looping from 0 to Count
    /// - 1 and calling ToString on the index reaches every key.
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairsDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Hairs", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Hairs", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "Hairs", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "Hairs", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "Hairs", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "Hairs", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "Hairs", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "Hairs", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Lens set, with the same eight-entry layout and the same flag split of three false and five
    /// true.
    /// </summary>
    public static Dictionary<string, BaseItem> GetLensDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Lens", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Lens", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "Lens", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "Lens", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "Lens", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "Lens", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "Lens", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "Lens", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// LipStick set; every entry uses CurrencyType.Default and 0, so within the set only the key
    /// and the boolean flag differ.
    /// </summary>
    public static Dictionary<string, BaseItem> GetLipStickDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "LipStick", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "LipStick", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "LipStick", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "LipStick", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "LipStick", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "LipStick", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "LipStick", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "LipStick", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Necklace set; the stored name is "Necklace" with a lower-case l while the method name spells
    /// NeckLace, so code comparing name strings must use the stored spelling.
    /// </summary>
    public static Dictionary<string, BaseItem> GetNeckLaceDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Necklace", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Necklace", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "Necklace", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "Necklace", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "Necklace", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "Necklace", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "Necklace", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "Necklace", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Eye lashes set; the stored name "Eye Lashes" contains a space, unlike the other category
    /// names, which matters to any comparison against the name string.
    /// </summary>
    public static Dictionary<string, BaseItem> GetEyeLashesDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Eye Lashes", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Eye Lashes", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("2", new BaseItem("2", "Eye Lashes", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("3", new BaseItem("3", "Eye Lashes", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("4", new BaseItem("4", "Eye Lashes", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("5", new BaseItem("5", "Eye Lashes", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("6", new BaseItem("6", "Eye Lashes", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("7", new BaseItem("7", "Eye Lashes", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }

    /// <summary>
    /// Characters set: three entries keyed "0" to "2", each with its own name. Only key "0" is
    /// built with a false flag, and "1" and "2" are true. A caller expecting eight entries like the
    /// other getters finds keys "3" to "7" missing.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCharactersDictionary() {
        Dictionary<string, BaseItem> dictionary = new Dictionary<string, BaseItem>();

        dictionary.Add("0", new BaseItem("0", "Coco", BaseItem.CurrencyType.Default, 0, false));
        dictionary.Add("1", new BaseItem("1", "Daisy", BaseItem.CurrencyType.Default, 0, true));
        dictionary.Add("2", new BaseItem("2", "Cleo", BaseItem.CurrencyType.Default, 0, true));

        return dictionary;
    }
}
