/*
 * Unit-style checks on helpers: the key check Globals.CutVerticalPlane, CRC32, Timer phases,
 * LocaleHandler parsing, rect and orientation helpers, the line search and CompareString. Key
 * builds test keys from templates so that the prefix and the CRC tail are computed, not written
 * out. Only the locale and orientation tests start Play, since they need a scene object or the
 * main camera.
 */
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class RuleTests
{
    static readonly string Prefix = StaticStrings.Cut_VP_A0 + StaticStrings.A + StaticStrings.Cut_VP_B3;

    /// <summary>{P} is the prefix, {p} the prefix with another first letter, {crc} the right tail for what comes before it.</summary>
    static string Key(string template)
    {
        // Swaps the first letter for one that surely differs, Q becoming R and anything else Q, so
        // {p} never matches {P}.
        string other = (Prefix[0] == 'Q' ? "R" : "Q") + Prefix.Substring(1);
        string key = template.Replace("{P}", Prefix).Replace("{p}", other);
        int at = key.IndexOf("{crc}");
        // The first two decimal digits of the CRC32 of the text before {crc} take its place, and
        // anything after the marker is dropped.
        return at < 0 ? key : key.Substring(0, at) + new CRC32().GetCrc32(key.Substring(0, at)).ToString().Substring(0, 2);
    }

    [Theory]
    [InlineData("{P}1-0000-0099-00Z")]      // 15 characters
    [InlineData("XXXX-XXXX-XXXX-XXXX")]     // the blacklisted key
    [InlineData("{p}1-0000-0099-00{crc}")]  // wrong prefix
    [InlineData("{P}1-0000-0000-00{crc}")]  // 00 / (7 + 1) is below 1
    [InlineData("{P}1-0000-0099-00ZZ")]     // wrong CRC tail
    public void TheKeyCheckRefusesBadKeys(string template)
    {
        Assert.False(Globals.CutVerticalPlane(Key(template)));
    }

    [Fact]
    public void Crc32OfStringAndStreamAgree()
    {
        var crc = new CRC32();
        // 0xCBF43926 is the standard CRC-32 check value for "123456789".
        Assert.Equal(0xCBF43926u, crc.GetCrc32("123456789"));
        // The 28-character phrase repeated 100 times gives 2800 characters, and the stream and
        // string forms must give the same CRC.
        string text = new StringBuilder().Insert(0, "Domino Solitaire 0123456789 ", 100).ToString();
        Assert.Equal(crc.GetCrc32(text), crc.GetCrc32(new MemoryStream(Encoding.ASCII.GetBytes(text))));
    }

    [Fact]
    public void TimerPhasesAdvanceAndEnd()
    {
        // A length of 1.5 frame times means the first update reaches about 1/1.5 ≈ 0.67 and the
        // second passes the end.
        var timer = new Timer(Engine.FrameTime * 1.5f);
        timer.AddPhase(0f);
        // Before Start, Update leaves elapsed at zero.
        timer.Update();
        Assert.Equal(0f, timer.elapsed);
        timer.Start();
        timer.Update();
        Assert.Equal(0, timer.currentPhase);
        Assert.InRange(timer.GetPercentage(), 0.6f, 0.7f);
        timer.Update();
        Assert.Equal(1, timer.currentPhase);
        Assert.Equal(1f, timer.GetPercentage());
        timer.Update();
        Assert.True(timer.isFinished);
        Assert.False(timer.isRunning);

        timer.Start();
        timer.End();
        Assert.True(timer.isFinished);
        Assert.False(timer.isRunning);

        // Adds 48 more phases; End still leaves the percentage at exactly 1.
        for (int i = 2; i < 50; i++) timer.AddPhase(1f);
        timer.End();
        Assert.Equal(1f, timer.GetPercentage());
    }

    [Theory]
    [InlineData("en")]
    [InlineData("xx")]
    public void LocaleStringsAreReadBetweenQuotes(string locale)
    {
        Play.Start();
        var handler = new GameObject("Locale").AddComponent<LocaleHandler>();
        // Each entry is an index then quoted text: empty quotes give "", a quoted newline stays in
        // the string, and the missing index 3 gives null; both locale codes read the same asset.
        handler.A = new TextAsset(Encoding.ASCII.GetBytes("0 \"Play\"\n1 \"\"\n2 \"two\nlines\"\n"));
        handler.loadStrings(locale);
        Assert.Equal(new[] { "Play", "", "two\nlines", null }, new[] { handler.getString(0), handler.getString(1), handler.getString(2), handler.getString(3) });
    }

    [Fact]
    public void RectHelpersScaleMoveAndIntersect()
    {
        // Fractions are scaled by 1024×768: 0.5×1024 = 512, 0.25×768 = 192, 0.25×1024 = 256,
        // 0.5×768 = 384.
        Assert.Equal(new Rect(512f, 192f, 256f, 384f), Globals.ScaleRect(new Rect(0.5f, 0.25f, 0.25f, 0.5f)));
        Screen.height = 1536;
        // At 1536, twice 768, the offsets 1 and 2 come out as 2 and 4 (10+2, 20+4); finally puts
        // the height back for later tests.
        try { Assert.Equal(new Rect(12f, 24f, 30f, 40f), Globals.AddToRect(new Rect(10f, 20f, 30f, 40f), 1f, 2f)); }
        finally { Screen.height = 768; }
        Assert.Equal(new Rect(5f, 5f, 5f, 5f), Globals.IntersectRects(new Rect(0f, 0f, 10f, 10f), new Rect(5f, 5f, 10f, 10f)));
        // Disjoint rects give a negative width instead of an empty rect: x = max(0, 20) = 20,
        // right = min(10, 25) = 10, width = 10 − 20 = −10.
        Assert.Equal(new Rect(20f, 0f, -10f, 5f), Globals.IntersectRects(new Rect(0f, 0f, 10f, 10f), new Rect(20f, 0f, 5f, 5f)));
    }

    [Theory]
    [InlineData(false, 100f, 10f, 20f)]
    [InlineData(true, 860f, 984f, 708f)]
    public void OrientationFollowsTheCameraTurn(bool rotated, float x, float rectX, float rectY)
    {
        Play.Start();
        // A quaternion with only z = 1 is a half turn about z; the rect is then mirrored: 1024 −
        // 10 − 30 = 984 and 768 − 20 − 40 = 708.
        if (rotated) Camera.main.transform.rotation = new Quaternion { z = 1f };
        Assert.Equal(x, Globals.GetOrientationX(100f));
        Assert.Equal(new Rect(rectX, rectY, 30f, 40f), Globals.GetOrientationRect(new Rect(10f, 20f, 30f, 40f)));
    }

    [Theory]
    [InlineData(new[] { "a", "key b", "x", " near ", "key c" }, "key", 2, "near")]
    [InlineData(new[] { "a", "b" }, "key", 1, "")]
    [InlineData(null, "key", 1, "")]
    public void StringNearTheFirstMatchingLine(string[] lines, string check, int near, string expected)
    {
        // In the first row "key b" at index 1 is the first match, and near 2 picks index 3, " near
        // ", returned trimmed; no match or a null array gives "".
        Assert.Equal(expected, Globals.GetStringNearThatContains(lines, check, near));
    }

    [Theory]
    [InlineData(false, "a,b,c")]
    [InlineData(true, "c,b,a")]
    public void CompareStringSortsBothWays(bool descending, string expected)
    {
        var list = new ArrayList { "b", "c", "a" };
        list.Sort(new CompareString(descending));
        Assert.Equal(expected, string.Join(",", list.ToArray()));
    }
}
