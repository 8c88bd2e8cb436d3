/*
 * Spawns target prefabs on a timer at random points and counts collected targets. Each spawned
 * target gets a reference back to this manager and the target tag, which its destroy handler needs
 * to report itself through AddCollectedTargets.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [Header("Prefabs")]
    [SerializeField] GameObject targetPrefab;

    [Header("Spawn Point")]
    [SerializeField] Vector2 xSpawnPointRange;
    [SerializeField] bool mirrorXRange;
    [SerializeField] Vector2 ySpawnPointRange;
    [SerializeField] bool mirrorYRange;

    [Header("Settings")]
    [SerializeField] float spawnTime;

    float remainingSpawnTime = 0;

    public float CollectedTargets { get; private set; }

    private void Update()
    {
        // The timer starts at zero, so the first target appears on the first frame.
        if (remainingSpawnTime <= 0)
        {
            SpawnTarget(PickRandomPoint());
            remainingSpawnTime = spawnTime;
        }
        remainingSpawnTime -= Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.S)) print(CollectedTargets);
    }

    private void SpawnTarget(Vector2 spawnPoint)
    {
        GameObject newTargetObject = Instantiate(targetPrefab, new Vector3(spawnPoint.x, spawnPoint.y, 0f), Quaternion.identity);
        newTargetObject.GetComponent<PhysicsTest>().gameManager = this;
        newTargetObject.tag = StringRepo.TargetTag;
    }

    private Vector2 PickRandomPoint()
    {
        float randomX = Random.Range(xSpawnPointRange.x, xSpawnPointRange.y);
        float randomY = Random.Range(ySpawnPointRange.x, ySpawnPointRange.y);

        // Random.Range(0, 2) with ints yields 0 or 1, a coin flip; with x range (2, 5) mirrored, x
        // lands in [-5, -2] or [2, 5].
        if (mirrorXRange && Random.Range(0, 2) == 1) randomX *= -1;
        if (mirrorYRange && Random.Range(0, 2) == 1) randomY *= -1;

        return new Vector2(randomX, randomY);
    }

    public void AddCollectedTargets(int value = 1)
    {
        CollectedTargets += value;
    }
}
