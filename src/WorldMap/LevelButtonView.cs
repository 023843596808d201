/*
 * Draws one level node on the world map and reports taps on it. Initialize must run first. It
 * stores the level's identity, sets the indicators, number label and animator bools, builds the
 * scale tween and spawns one achievement view per entry. After that, the map's zoom events show or
 * shrink the node, but only while allowedToChangeVisibility is set. AnimateUnlockAfterDelay clears
 * that flag until its pop-in runs.
 */
using Arithmagic.Common;
using Arithmagic.Common.Signals;
using Arithmagic.View;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    public class LevelButtonView : EventView
    {
        private readonly static int SELECTED_BOOL = Animator.StringToHash("Selected");
        private readonly static int ACCESSIBLE_BOOL = Animator.StringToHash("Accessible");
        private readonly static int LAST_UNLOCKED_BOOL = Animator.StringToHash("LastUnlocked");

        [Header("Info")]
        [SerializeField] private GameObject bossLevelIndicator;
        [SerializeField] private GameObject regularLevelIndicator;
        [SerializeField] private Text levelNumber;
        [SerializeField] private PrefabInstantiator achievementInstantiator;

        [Header("Animations")]
        [SerializeField] private Animator levelAnimator;
        [SerializeField] private AudioSourceWrapper popSound;
        [SerializeField] private float zoomVisibilityThreshold = 0.5f;
        [SerializeField] private float scaleTweenDuration = 0.3f;

        /// <summary>
        /// Gates zoom-driven scaling. It is false for nodes not visible at start and during an
        /// unlock delay, so zooming cannot show those nodes early.
        /// </summary>
        private bool allowedToChangeVisibility;
        public ClickedSignal clickedSignal = new ClickedSignal();
        private SingleTween scaleTween;
        public string Reference { get; private set; }
        public bool Accessible { get; private set; }
        public BattleZoneName BattleZone { get; private set; }

        public void Initialize(LevelViewData levelViewData, BattleZoneName battleZone)
        {
            Reference = levelViewData.Reference;
            BattleZone = battleZone;
            Accessible = levelViewData.Accessible;
            allowedToChangeVisibility = levelViewData.Visible;
            regularLevelIndicator.SetActive(!levelViewData.Boss);
            bossLevelIndicator.SetActive(levelViewData.Boss);
            levelNumber.text = levelViewData.Number.ToString();
            // Only level 1 and multiples of 10 show their number; for example 1, 10 and 20 do, but
            // 15 does not.
            levelNumber.gameObject.SetActive(levelViewData.Number == 1 || levelViewData.Number % 10 == 0);
            levelAnimator.SetBool(ACCESSIBLE_BOOL, levelViewData.Accessible);
            levelAnimator.SetBool(LAST_UNLOCKED_BOOL, levelViewData.LastUnlocked);
            // The tween drives one float applied as uniform scale, so 0 hides the node and 1 shows
            // it at full size.
            scaleTween = new SingleTween(gameObject, scale => { transform.localScale = Vector3.one * scale; }, tweenTime: scaleTweenDuration);
            //I want to do this immediately
            transform.localScale = levelViewData.Visible ? Vector3.one : Vector3.zero;

            foreach (var achievement in levelViewData.Achievements)
            {
                achievementInstantiator.InstantiateOneOfMany<AchievementView>().Initialize(achievement);
            }
        }

        public void ToggleSelected(bool selected)
        {
            if(selected)
                Log.View("Selected Level " + Reference);
            levelAnimator.SetBool(SELECTED_BOOL, selected);
        }

        public void AnimateUnlockAfterDelay(float seconds)
        {
            allowedToChangeVisibility = false;
            // Shrinks the node first so that the scheduled step can pop it back to 1.
            scaleTween.SetValue(0);
            this.Schedule(seconds, () => 
            {
                popSound.Toggle(true);
                allowedToChangeVisibility = true;
                scaleTween.SetValue(1);
            });
        }

        #region MonoBehaviour
        protected override void Start()
        {
            base.Start();
            // The subscription needs a matching removal in OnDestroy, or Pan would keep calling a
            // destroyed view.
            Pan.Instance.ZoomLevelChange += OnZoomLevelChange;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Pan.Instance may already be gone during teardown, so the handler is only detached if
            // it still exists.
            if (Pan.Instance)
            {
                Pan.Instance.ZoomLevelChange -= OnZoomLevelChange;
            }
        }

        private void OnMouseUpAsButton()
        {
            // Taps count only for accessible levels, and only when Helper.IsTouchingUI reports
            // false.
            if (!Helper.IsTouchingUI() && Accessible)
            {
                clickedSignal.Dispatch();
            }
        }
        
        private void OnZoomLevelChange(float zoomPct)
        {
            if (allowedToChangeVisibility)
            {
                // Below the threshold the node is shown, and at or above it the node is hidden.
                // With the default 0.5, a zoom of 0.3 shows it and 0.5 hides it.
                if (zoomPct < zoomVisibilityThreshold) scaleTween.SetValue(1);
                else scaleTween.SetValue(0);
            }
        }
        #endregion
    }
}
