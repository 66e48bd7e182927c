/// <summary>
/// The background of map 2, which plays its music as every level background does.
/// </summary>
public class ControlBgMap2 : ControlBg {
}
