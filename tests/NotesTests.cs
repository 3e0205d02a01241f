/*
 * Adds each note script to a TextMesh named after its type. After 50 frames, every text must end
 * with a signature taken from the type name, the prologue must open with its first line, and the
 * report must hold its heading. The report then has to scroll up at a rate set by time.
 */
using UnityEngine;
using Xunit;

// Notes and story texts (the nine notes, Prologe, chapter2finishtext).
public class NotesTests : Scene
{
    [Fact]
    public void NotesSetTheirTextsAndTheReportScrollsUp()
    {
        var notes = new[] { typeof(AlanNote), typeof(DavidNote), typeof(JaneNote), typeof(PhilNote), typeof(RangerNote),
            typeof(RichNote), typeof(RichardNote), typeof(SueNote), typeof(TomNote) };
        foreach (var t in notes) Make<TextMesh>(t.Name).gameObject.AddComponent(t);
        var prologue = Make<TextMesh>("Prologue");
        prologue.gameObject.AddComponent<Prologe>();
        var report = Make<TextMesh>("Report", new Vector3(0, 2, 0));
        Make<chapter2finishtext>("Ending").finishtext = report;

        Host.Frames(50);
        foreach (var t in notes)
            Assert.EndsWith("- " + t.Name[..^4], GameObject.Find(t.Name).GetComponent<TextMesh>().text);
        Assert.StartsWith("I had heard rumors about these woods", prologue.text);
        Assert.Contains("Mission Report\n\n", report.text);
        Assert.Equal(2.5f, report.transform.position.y, 4);
        // The scroll goes by time, not frames.
        Host.Frames(10, 0.1f);
        Assert.Equal(3f, report.transform.position.y, 4);
        Assert.Empty(Host.errors);
    }
}
