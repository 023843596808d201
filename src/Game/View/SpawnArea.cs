/*
 * Hands out spawn points at random without repeats. Each getter keeps its own pool, removes one
 * random point from it per call and refills it only once it is empty. A refill keeps the points
 * that pass the filter (not Full for GetFreeSpawnPoint, not QueueFull for
 * GetNextAvailableSpawnPoint) and falls back to every point when none pass.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class SpawnArea : MonoBehaviour
    {
        [SerializeField] private SpawnPoint[] spawnPoints = null;

        private List<SpawnPoint> freeSpawnPoints = new List<SpawnPoint>();
        private List<SpawnPoint> lineFreeSpawnPoints = new List<SpawnPoint>();

        public SpawnPoint GetFreeSpawnPoint()
        {
            // Points still in the pool are not checked again, so a point that became full since
            // the last refill can still be returned.
            freeSpawnPoints = RefreshSpawnPointsIfNecessary(freeSpawnPoints, spawnPoint => !spawnPoint.Full);

            return PluckSpawnPoint(freeSpawnPoints);
        }

        public SpawnPoint GetNextAvailableSpawnPoint()
        {
            lineFreeSpawnPoints = RefreshSpawnPointsIfNecessary(lineFreeSpawnPoints, spawnPoint => !spawnPoint.QueueFull);

            return PluckSpawnPoint(lineFreeSpawnPoints);
        }

        private SpawnPoint PluckSpawnPoint(List<SpawnPoint> toPluckFrom)
        {
            var spawnPoint = toPluckFrom[Random.Range(0, toPluckFrom.Count)];
            toPluckFrom.Remove(spawnPoint);
            return spawnPoint;
        }

        private List<SpawnPoint> RefreshSpawnPointsIfNecessary(List<SpawnPoint> previousFreeSpawnPoints, Func<SpawnPoint, bool> filter)
        {
            if (previousFreeSpawnPoints.Count > 0)
            {
                return previousFreeSpawnPoints;
            }
            else
            {
                var filtered = new List<SpawnPoint>();
                foreach (var spawnPoint in spawnPoints)
                {
                    if (filter(spawnPoint))
                    {
                        filtered.Add(spawnPoint);
                    }
                }

                if (filtered.Count == 0)
                {
                    filtered = new List<SpawnPoint>(spawnPoints);
                }

                return filtered;
            }
        }

        private void Awake()
        {
            // The free pool starts with all points unfiltered, while the queue pool starts empty
            // and is filtered on its first call.
            freeSpawnPoints = new List<SpawnPoint>(spawnPoints);
        }
    }
}
