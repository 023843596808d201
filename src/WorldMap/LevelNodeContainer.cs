/*
 * Ties a map region to its battle zone. On Initialize it lets every child Cloud fade only when the
 * given level is accessible. The child Clouds are collected again on each call.
 */
using Arithmagic.View;
using UnityEngine;

namespace Arithmagic.WorldMap
{
    public class LevelNodeContainer : MonoBehaviour
    {
        [SerializeField] private BattleZoneName battleZone;
        public BattleZoneName BattleZone { get { return battleZone; } }
        private Cloud[] clouds;

        public void Initialize(LevelViewData levelViewData)
        {
            clouds = GetComponentsInChildren<Cloud>();
            for (int i = 0; i < clouds.Length; i ++)
            {
                clouds[i].AllowFading(levelViewData.Accessible);
            }
        }
    }
}
