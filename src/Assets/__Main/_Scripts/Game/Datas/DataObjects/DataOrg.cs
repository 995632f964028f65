/*
 * Reads one organization entry from JSON and derives its image paths: the flag from the country
 * (ulke) and the logo from the id, so id 3 gives logos/org_3.
 */
using UnityEngine;
using SimpleJSON;

[System.Serializable]
public class DataOrg : DataBase
{
    
    public int id;
    public TeamType takim_tur;
    public int num;
    public string ulke;
    public string kisa_ad;
    public string ad;

    public DataOrg(SimpleJSON.JSONNode node)
    {
        id = node["id"].AsInt;
        takim_tur = (TeamType) node["takim_tur"].AsInt;
        num = node["num"].AsInt;
        ulke = node["ulke"];
        kisa_ad = node["kisa_ad"];
        ad = node["ad"];

        
        flagFile = "flags/" + ulke;
        logoFile = "logos/org_" + id;
    }

}
