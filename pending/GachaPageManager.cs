// PLACEHOLDER until the gacha page issue (8) brings GachaPageManager.cs into the build: the type
// TutorialProcess registers. An empty part of the same partial class, so it builds with the real
// one too; delete it then.
public partial class GachaPageManager
{
}
