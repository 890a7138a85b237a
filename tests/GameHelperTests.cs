/*
 * Tests GameHelper's static helpers: finding or adding a component, converting between world and
 * screen points, turning a colour into hex, and reading CSV text into rows of fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

using game;

public class GameHelperTests : SceneTest
{
  [Fact]
  public void AcquireComponentFindsTheScenesOneOrAddsItToTheCaller()
  {
    QualityManager quality = New<QualityManager>();
    ParallaxMeta caller = New<ParallaxMeta>();
    Assert.Same(quality, GameHelper.AcquireComponent<QualityManager>(caller));
    // With no ItemManager in the scene, one is added to the caller's own object.
    Assert.Same(caller.gameObject, GameHelper.AcquireComponent<ItemManager>(caller).gameObject);
  }

  [Fact]
  public void PointsConvertFromWorldToTopLeftScreenAndBackToTheWorldPlane()
  {
    Camera camera = New<Camera>();
    camera.transform.position = new Vector3(0f, 0f, -10f);
    Vector2 screen = GameHelper.ConvertWorldToScreenPoint(new Vector3(1f, 2f, 0f), camera);
    // Screen points start at the top left. Converting back lands on the z = 0 world plane, giving
    // the first point again to four places.
    Assert.Equal((1068f, 324f), (screen.x, screen.y));

    Vector3 world = GameHelper.ConvertScreenToWorldPoint(screen, camera);
    Assert.Equal(1f, world.x, 4);
    Assert.Equal(2f, world.y, 4);
    Assert.Equal(0f, world.z, 4);
  }

  [Fact]
  public void ColorsBecomeHexAndCsvSplitsIntoTrimmedUnquotedFields()
  {
    // Alpha is left out, so only the three colour bytes appear.
    Assert.Equal("FF8000", GameHelper.ColorToHex(new Color32(255, 128, 0, 7)));

    List<string[]> table;
    // The defaults are ';' and '"'. Rows end at both \r\n and \n, fields are trimmed, and one
    // enclosing quote pair is removed. Quotes do not group, so "2;3" still splits. The trailing
    // newline gives a last row with one empty field.
    GameHelper.ReadCsv("name; \"Frog\" \r\n1;\"2;3\"\n", out table);
    Assert.Equal(new[] { new[] { "name", "Frog" }, new[] { "1", "\"2", "3\"" }, new[] { "" } }, table);
    GameHelper.ReadCsv("'a','b'", out table, ',', '\'');
    Assert.Equal(new[] { new[] { "a", "b" } }, table);
    // A '\0' quote character keeps quotes in the field.
    GameHelper.ReadCsv("\"a\"", out table, ';', '\0');
    Assert.Equal(new[] { new[] { "\"a\"" } }, table);
    // A lone quote with no closing partner is kept as the field.
    GameHelper.ReadCsv("\";x", out table);
    Assert.Equal(new[] { new[] { "\"", "x" } }, table);
  }
}
