/// <summary>
/// The loading bars' slider; they set only its value.
/// </summary>
public class DerbyUISlider : UISlider
{
}
