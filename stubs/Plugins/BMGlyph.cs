// Stand-in for the UI toolkit's bitmap-font glyph: the scripts only declare variables of this type.
public class BMGlyph
{
}
