using Xunit;

public class StarsTest {
	// Mode m has m(m+1)/2 pairs: 3 stars from 100 points a pair, 2 from 75, 1 from 50.
	[Theory]
	[InlineData(2, 300, 3)] [InlineData(2, 299, 2)] [InlineData(2, 225, 2)] [InlineData(2, 224, 1)]
	[InlineData(2, 150, 1)] [InlineData(2, 149, 0)] [InlineData(2, 0, 0)]
	[InlineData(6, 2100, 3)] [InlineData(6, 2099, 2)] [InlineData(6, 1575, 2)] [InlineData(6, 1574, 1)]
	[InlineData(6, 1050, 1)] [InlineData(6, 1049, 0)]
	public void StarsFollowPointsPerPair(int mode, int score, int stars) {
		Assert.Equal(stars, cardSelection.getStars(score, mode));
	}
}
