/// <summary>
/// Shared enums whose numeric order matters where they index tables: MainPos picks position
/// colours, SkinColor and HairColor pick PlayerPersonal's colours, and Formation picks
/// TacticsEditor's point lists and sets the order in which FindFormation tries them.
/// </summary>
public enum TeamType { club, nat }

public enum SkinColor { light, tan, brown, dark }

public enum HairColor { black, brown, blond, red }

public enum MainPos { G, D, M, F }

public enum TacticPos { GK, DC, DL, DR, MC, ML, MR, DMC, AMC, FC, FL, FR }

public enum UniformColor { black, blue, green, red, white, yellow }

public enum Group { none }

public enum Formation { f451, f442, f433, f352, f343 }

public enum PtsUp { up, fix, down }

public enum MatchFindType { all, played, notPlayed }

public enum GameMode { none, league, quickMatch }

public enum Weather { clear, snow }

public enum GraphicLevel { low, high }

public enum GameLevel { easy }

public enum EngineMode { d3 }

public enum ControlType { user, automatic }

public enum CameraView { normal }

public enum Wings { center }

public enum WingSide { left }

public enum NavButton { back, next, backNext }

public enum GridAnim { none, startTopRight }
