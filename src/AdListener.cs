/// <summary>
/// An empty class whose constructor does nothing and which holds no state.
/// </summary>
public class AdListener {
	public AdListener(){
	}
}
