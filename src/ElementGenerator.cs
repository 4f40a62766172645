using UnityEngine;

/// <summary>
/// Each method returns one new pickup or obstacle.
/// Each method returns a prefab and a spawn position; the caller does the instantiating.
/// </summary>
public interface ElementGenerator
{
    NewElement GenerateEnemy(int markovSizeState);

    NewElement GenerateStar(float verticalDistanceBetweenCoins);

    NewElement GenerateSlowDown();

    NewElement GenerateLive();

    NewElement GenerateSnowBall();


}
