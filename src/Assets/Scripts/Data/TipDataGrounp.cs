/*
 * Asset holding one language's tip records, chosen by GameManager.LoadLanguage.
 */
using UnityEngine;

public class TipDataGrounp :ScriptableObject
{
    public TipData[] tipDatas; 
}
