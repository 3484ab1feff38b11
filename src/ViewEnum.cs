/// <summary>A view of a view system; its prefab is Resources "Prefabs/&lt;system&gt;/&lt;value&gt;".</summary>
public class ViewEnum {
	public readonly string Prefab;

	public ViewEnum(string system, string value) {
		Prefab = "Prefabs/" + system + "/" + value;
	}
}
