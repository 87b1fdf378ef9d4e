// The chapter the player is in.
public static class ChapterController
{
    public enum Chapters { Chapter1, Chapter3 }

    public static Chapters getCurrentChapter;
}
