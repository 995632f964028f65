/*
 * Dresses a player model from a player's appearance data and the team's active uniform, and keeps
 * a separately spawned head object following the skeleton. Load swaps in a new head prefab and
 * paints skin, hair, uniform, socks and shoes. LateUpdate then moves that head onto the head bone
 * every frame, and turns it gradually toward headTarget when one is set. Play and PlayQueued start
 * a clip and set its speed.
 */
using UnityEngine;

public class ModelPlayer : BaseObject
{
    public Texture shoe;
    public Texture[] faces;
    public Animation mAnimation;
    public Transform headBone;
    public Transform headTarget;
    public Transform footL, footR;
    [HideInInspector]
    public Transform head;

    public void Load(Player p, DataTeam team)
    {
        // Removes the head from an earlier Load. On the first call head is still null, and the
        // empty catch swallows that failure.
        try
        {
            Destroy(head.gameObject);
        }
        catch { }

        // The head prefab is picked by the player's head number. It is parented to the model's
        // parent rather than the model itself, so it follows only the positions LateUpdate copies
        // from headBone.
        head = Instantiate<GameObject>(DataFile.LoadResObj("heads/h" + p.data.per.head)).transform;
        head.parent = transform.parent;
        head.position = headBone.position;
        head.forward = transform.forward;

        try
        {
            // Material 0 takes the face texture chosen by skin index and material 1 takes the hair
            // colour. If either is missing the failure is ignored and the head keeps its prefab
            // look.
            head.GetComponent<Renderer>().materials[0].mainTexture = faces[(int)p.data.per.skin];
            head.GetComponent<Renderer>().materials[1].color = p.data.per.GetHairColor();
        }
        catch { }

        SetMatColor("skin", p.data.per.GetSkinColor());
        SetMatColor("hand", p.data.per.GetSkinColor());
        // activeUniform 1 selects uniform1; any other value selects uniform2.
        SetMatTexture("uniform", team.activeUniform == 1 ? team.uniform1 : team.uniform2);
        SetMatColor("socks", team.GetUniformColor(team.activeUniform));

        // One random colour is drawn and shared so both shoes match.
        Color c = PlayerMats.RandomShoeColor();
        footL.GetComponent<Renderer>().materials[0].mainTexture = shoe;
        footL.GetComponent<Renderer>().materials[0].color = c;
        footR.GetComponent<Renderer>().materials[0].mainTexture = shoe;
        footR.GetComponent<Renderer>().materials[0].color = c;
    }

    public void Play(string anim, float speed = 1f)
    {
        mAnimation.Play(anim);
        // The speed is set on the clip's state after Play has started it.
        mAnimation[anim].speed = speed;
    }

    public void PlayQueued(string anim, float speed = 1f)
    {
        mAnimation.PlayQueued(anim);
        mAnimation[anim].speed = speed;
    }

    /// <summary>
    /// Runs after animation has posed the skeleton that frame, so the head lands on the bone's
    /// final position.
    /// </summary>
    void LateUpdate()
    {
        if (head != null)
        {
            head.position = headBone.position;
            if (headTarget != null)
            {
                Quaternion rot = Quaternion.LookRotation(headTarget.position - head.position);
                // Turns a fraction 1.75 × deltaTime of the way toward the target each frame, about
                // 0.029 at 60 fps, so the head eases round instead of snapping.
                head.rotation = Quaternion.Slerp(head.rotation, rot, 1.75f * Time.deltaTime);
            }
        }
    }
}
