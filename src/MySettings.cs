/// <summary>
/// Settings applied when the title screen starts: a new player owns and has equipped the first
/// hero, and is signed in to the game services through ControlGCM.
/// </summary>
public class MySettings {
	public void Start () {
		if (ControlHero.getEquipState(1) == 3) {
			ControlHero.setEquipState(1, 1);
		}
		ControlGCM.Instance.registerGCM();
	}
}
