internal class TextMeshProGUI
{
}
