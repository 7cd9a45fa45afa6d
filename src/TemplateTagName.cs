/*
 * Placeholder tokens, each wrapped in '#', kept as constants so every text template uses identical
 * marker spellings.
 */
using UnityEngine;

public static class TemplateTagName
{
    //タグの定義
    public const string PRODUCT_NAME = "#PRODUCTNAME#";
    public const string AUTHOR = "#AUTHOR#";
    public const string DATA = "#DATA#";
    public const string SUMMARY = "#SUMMARY#";
    public const string SCRIPT_NAME = "#SCRIPTNAME#";
}
