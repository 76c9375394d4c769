/// <summary>
/// Returns a fixed level count of 20, which sizes the level-select buttons.
/// </summary>
public class MASHGameplaySettings {

	public static int getTotalNoOfLevels(){
		return 20;
	}
}
