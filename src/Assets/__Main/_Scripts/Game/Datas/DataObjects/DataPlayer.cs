/*
 * Reads one player entry from JSON, keeping identity, appearance, shirt number and skill values.
 * It converts the mevki position code into two enums: a broad MainPos group and a specific
 * TacticPos spot. The flag path comes from the player's country, as in the other data objects.
 */
using UnityEngine;
using SimpleJSON;


[System.Serializable]
public class DataPlayer : DataBase
{

    public int id; //Player ID
    public int takim_id; //TeamID
    public string ulke; //Country

    public int kafa; //Head model
    public SkinColor ten; //SkinColor enum
    public HairColor sac; //HairColor enum


    public string ad; //Player Name
    public int num; //Player Number
    public MainPos mevki; //Player Main position
    public TacticPos pozisyon; //Player Position

    public int teknik;
    public int hiz;

    /// <summary>
    /// Enum fields are cast from the stored integer, so the JSON must hold the enums' numeric
    /// values.
    /// </summary>
    public DataPlayer(SimpleJSON.JSONNode node)
    {
        id = node["id"].AsInt;
        takim_id = node["takim_id"].AsInt;
        ulke = node["ulke"];
        kafa = node["kafa"].AsInt;
        ten = (SkinColor) node["ten"].AsInt;
        sac = (HairColor) node["sac"].AsInt;
        ad = node["ad"];
        num = node["num"].AsInt;
        teknik = node["teknik"].AsInt;
        hiz = node["hiz"].AsInt;

        flagFile = "flags/" + ulke;
        logoFile = string.Empty;


        // Groups position codes by line. Numbered variants such as dc1 to dc3, and the dmc and amc
        // codes, collapse into one group, so amc gives MainPos.M. A code that is not listed leaves
        // mevki at its default value.
        switch ((string) node["mevki"])
        {
            case "gk":
                mevki = MainPos.G;
                break;

            case "dl":
            case "dc1":
            case "dc2":
            case "dc3":
            case "dr":
                mevki = MainPos.D;
                break;

            case "dmc":
            case "ml":
            case "mc1":
            case "mc2":
            case "mc3":
            case "mr":
            case "amc":
                mevki = MainPos.M;
                break;

             case "fl":
             case "fc1":
             case "fc2":
             case "fc3":
             case "fr":
                mevki = MainPos.F;
                break;
        }


        // Keeps left, right and central spots apart but drops the 1 to 3 suffix: dc2 gives
        // TacticPos.DC and dl gives DL. An unknown code leaves pozisyon at its default.
        switch ((string)node["mevki"])
        {
            case "gk":
                pozisyon = TacticPos.GK;
                break;

            case "dc1":
            case "dc2":
            case "dc3":
                pozisyon = TacticPos.DC;
                break;

            case "dl":
                pozisyon = TacticPos.DL;
                break;

            case "dr":
                pozisyon = TacticPos.DR;
                break;

            case "mc1":
            case "mc2":
            case "mc3":
                pozisyon = TacticPos.MC;
                break;

            case "ml":
                pozisyon = TacticPos.ML;
                break;

            case "mr":
                pozisyon = TacticPos.MR;
                break;

            case "dmc":
                pozisyon = TacticPos.DMC;
                break;

            case "amc":
                pozisyon = TacticPos.AMC;
                break;


            case "fc1":
            case "fc2":
            case "fc3":
                pozisyon = TacticPos.FC;
                break;

            case "fl":
                pozisyon = TacticPos.FL;
                break;

            case "fr":
                pozisyon = TacticPos.FR;
                break;
        }

    }


}
