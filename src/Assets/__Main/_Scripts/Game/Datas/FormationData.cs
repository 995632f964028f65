/*
 * Serializable formation layout: squad entries pair point ids with player ids.
 */
using System;
using UnityEngine;

[Serializable]
public class SquadData
{
    public int pointId;
    public int playerId;
}

[Serializable]
public class FormationData
{
    public Formation formation;
    public SquadData[] squad;
}
