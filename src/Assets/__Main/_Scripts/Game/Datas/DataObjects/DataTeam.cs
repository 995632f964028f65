/*
 * Reads one team entry from JSON, including two kit colours, groups and strength values, and
 * derives the flag, logo and kit texture paths. Kit textures load lazily like the flag and logo in
 * DataBase, while GetUniformColor maps a kit colour enum to a display colour.
 */
using UnityEngine;

[System.Serializable]
public class DataTeam : DataBase
{
    public int id;
    public int org_id1;
    public int org_id2;
    public TeamType tur;
    public string ulke;
    public string kisa_ad;
    public string ad;
    public UniformColor forma1;
    public UniformColor forma2;
    public Group grp1;
    public Group grp2;
    public int guc1;
    public int guc2;

    public int activeUniform;


    private Texture _uniform1;
    private Texture _uniform2;
    
    /// <summary>
    /// The logo path uses logos/club_ plus the id whatever the team type, and activeUniform starts
    /// at 1, the first kit.
    /// </summary>
    public DataTeam(SimpleJSON.JSONNode node)
    {
        id = node["id"].AsInt;
        org_id1 = node["org_id1"].AsInt;
        org_id2 = node["org_id2"].AsInt;
        tur = (TeamType) node["tur"].AsInt;
        ulke = node["ulke"];
        kisa_ad = node["kisa_ad"];
        ad = node["ad"];
        forma1 = (UniformColor) node["forma1"].AsInt;
        forma2 = (UniformColor) node["forma2"].AsInt;
        grp1 = (Group) node["grp1"].AsInt;
        grp2 = (Group) node["grp2"].AsInt;
        guc1 = node["guc1"].AsInt;
        guc2 = node["guc2"].AsInt;

        flagFile = "flags/" + ulke;
        logoFile = "logos/club_" + id;


        activeUniform = 1;
    }

    /// <summary>
    /// num 1 selects forma1 and any other value selects forma2. A colour with no case returns
    /// Color.black. Example: a team whose forma2 is red gets MakeColor(210, 40, 40) from
    /// GetUniformColor(2).
    /// </summary>
    public Color GetUniformColor(int num)
    {
        UniformColor C = num == 1? this.forma1: this.forma2;
        switch (C)
        {

            case UniformColor.black:
                return Trans.MakeColor(50, 50, 50);

            case UniformColor.blue:
                return Trans.MakeColor(0, 95, 150);


            case UniformColor.green:
                return Trans.MakeColor(0, 150, 0);

                
            case UniformColor.red:
                return Trans.MakeColor(210, 40, 40);


            case UniformColor.white:
                return Trans.MakeColor(210, 210, 210);


            case UniformColor.yellow:
                return Trans.MakeColor(255, 205, 0);
        }
        return Color.black;
    }

    /// <summary>
    /// Builds the path from team type and id: a club with id 12 loads uniforms/club_12_1, and a
    /// non-club team loads uniforms/nat_12_1. The texture is cached after the first non-null load.
    /// </summary>
    public Texture uniform1 {
        get {
            if (_uniform1 != null) return _uniform1;
             _uniform1 = DataFile.LoadResTexture("uniforms/" + (tur == TeamType.club? "club": "nat") + "_"+ id + "_1");
            return _uniform1;
        }
    }

    
    public Texture uniform2
    {
        get
        {
            if (_uniform2 != null) return _uniform2;
            _uniform2 = DataFile.LoadResTexture("uniforms/" + (tur == TeamType.club ? "club" : "nat") + "_" + id + "_2");
            return _uniform2;
        }
    }


}
