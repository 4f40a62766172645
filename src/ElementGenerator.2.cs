/// <summary>
/// Each method returns one new pickup or obstacle.
/// </summary>
public interface ElementGenerator
{

    NewElement GenerateEnemy(int markovSizeState);

    NewElement GenerateStar(float verticalDistanceBetweenCoins);

    NewElement GenerateSlowDown();

    NewElement GenerateLive();

    NewElement GenerateSnowBall();

}
