/*
 * Calls public methods of small components made by hand in the Scoring level, then checks text,
 * colours, textures and transforms after short waits.
 */
using UnityEngine;
using Xunit;

// Public calls that nothing in the code makes, made as their callers would.
public class PublicCallTests : GameTest
{
	[Fact]
	public void TextCardShowsConcealsRevealsAndMoves()
	{
		Start("Scoring");
		card c = Scenes.Make<card>("TextCard", new Vector3(5f, 1f, 0f));
		c.displayText = c.gameObject.AddComponent<TextMesh>();
		GameObject back = Scenes.Solid("CardBack", Vector3.zero, Vector3.one, c.gameObject);
		Run("wait 0.1");
		c.setCard("M");
		// 'M' is the ace of the first suit, shown as "A". A character outside the letters shows
		// "0".
		Assert.Equal("A", c.displayText.text);
		c.setCard("?");
		Assert.Equal("0", c.displayText.text);
		c.conceal();
		Assert.Equal(Color.black, back.renderer.material.color);
		c.reveal();
		Assert.Equal(Color.white, back.renderer.material.color);
		c.moveHere(100f);
		Run("wait 0.5");
		// From (5, 1, 0), moveHere(100) ends at x = 0, y = 100, z = 0 within half a second.
		Assert.Equal(new Vector3(0f, 100f, 0f), c.transform.position);
		AssertNoErrors();
	}

	[Fact]
	public void PocketCardTakesItsFaceFromTheLetter()
	{
		Start("Scoring");
		VisiblePocketCard p = Scenes.Picture("Pocket", 0, 0, 50, 70).gameObject.AddComponent<VisiblePocketCard>();
		Run("wait 0.1");
		p.setValueOfPlayingCardToChar("a");
		Assert.Equal("97", p.guiTexture.texture.name);
		Assert.Equal(1, p.cardIsActive);
		// A character outside the letters marks the card inactive (-1) and leaves the last face in
		// place.
		p.setValueOfPlayingCardToChar("[");
		Assert.Equal(-1, p.cardIsActive);
		Assert.Equal("97", p.guiTexture.texture.name);
		AssertNoErrors();
	}

	[Fact]
	public void FlipperTurnsOverAndBack()
	{
		Start("Scoring");
		Flipper f = Scenes.Make<Flipper>("Flipper", Vector3.zero);
		Run("wait 0.1");
		f.flipForward();
		Run("wait 1.5");
		Assert.Equal(180f, f.transform.eulerAngles.z, 1);
		// flipDirection is back to 0 once a flip has finished.
		Assert.Equal(0, f.flipDirection);
		f.flipBack();
		Run("wait 1.5");
		Assert.Equal(Vector3.zero, f.transform.eulerAngles);
		f.animationSpeed = 0.5f; // starts 0.5 s late, then turns for 2 s
		f.flipForward();
		Run("wait 3");
		Assert.Equal(180f, f.transform.eulerAngles.z, 1);
		AssertNoErrors();
	}

	[Fact]
	public void ClosestPointOnLineClampsToTheSegment()
	{
		Start("Scoring");
		Vector3 a = Vector3.zero, b = new Vector3(10f, 0f, 0f);
		// The three classes share ClosestPointOnLine, called through dynamic. Points project onto
		// the segment and are clamped to its ends: x = 3 stays, x = -2 gives a, x = 12 gives b.
		foreach (dynamic d in new MonoBehaviour[] { new GameObject("f").AddComponent<Flipper>(), new GameObject("s").AddComponent<SafeDoor>(), new GameObject("m").AddComponent<SafeDoorForMillions>() })
		{
			Assert.Equal(new Vector3(3f, 0f, 0f), (Vector3)d.ClosestPointOnLine(a, b, new Vector3(3f, 5f, 0f)));
			Assert.Equal(a, (Vector3)d.ClosestPointOnLine(a, b, new Vector3(-2f, 1f, 0f)));
			Assert.Equal(b, (Vector3)d.ClosestPointOnLine(a, b, new Vector3(12f, 1f, 0f)));
		}
	}
}
