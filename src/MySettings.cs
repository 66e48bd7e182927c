/// <summary>
/// Settings applied when the title screen starts: signs the player in to the game services
/// through ControlGCM.
/// </summary>
public class MySettings {
	public void Start () {
		ControlGCM.Instance.registerGCM();
	}
}
