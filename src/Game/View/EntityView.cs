/*
 * Builds and drives the visuals of one battle entity. Initialize must come first: it picks and
 * instantiates the character prefab. It adds a shield canvas with an EnemyShieldView when the
 * schema has a shield, always adds a target canvas with a TargetView, and for the player sets up
 * the scene's HealthView. It also hands the character two callbacks, one for destroying this
 * object and one for dispatching actionAnimationCompleteSignal. Travel flips the scale, assigns
 * sorting layers and moves the entity from its spawn point to its battle position. Most other
 * methods forward to the character or the status animator.
 */
using Arithmagic.Game.Model;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.Events;

namespace Arithmagic.Game.View
{
    public class EntityView : EventView
    {
        /// <summary>
        /// Dispatched through the callback the character receives in Initialize.
        /// </summary>
        public readonly Signal actionAnimationCompleteSignal = new Signal();
        /// <summary>
        /// Only the animated branch of Travel dispatches this; an immediate placement does not.
        /// </summary>
        public readonly Signal reachedBattlePositionSignal = new Signal();

        [SerializeField] private EntityCharacters entityCharacters = null;
        [SerializeField] private Canvas canvasPrefab = null;
        [SerializeField] private EnemyShieldView shieldPrefab = null;
        [SerializeField] private TargetView targetPrefab = null;
        [SerializeField] private Transform entityCharacterContainer = null;
        [SerializeField] private Transform shieldCanvasContainer = null;
        [SerializeField] private Transform targetCanvasContainer = null;
        [SerializeField] private EntityStatusAnimator statusAnimator = null;
        
        private EntityCharacter character = null;
        private Canvas shieldCanvas = null;
        private Canvas targetCanvas = null;

        public int EntityId { get; private set; }
        /// <summary>
        /// Holds the x-scale multiplier last passed to Initialize or Travel.
        /// </summary>
        public int CharacterXScale { get; private set; }
        public bool IsPlayer { get; private set; }
        public Vector3 CharacterPosition => character.transform.position;

        public void Initialize(EntityViewSchema schema, int xScaleMultiplier)
        {
            EntityId = schema.Id;
            // The object name joins the reference and the id, so reference "A" with id 3 gives
            // "A3".
            name = schema.Reference + schema.Id;
            
            CharacterXScale = xScaleMultiplier;
            
            EntityCharacter prefab = null;
            // Player entities always use the prefab named "Player", whatever their reference.
            // Other entities fall back to the first prefab in the list when no prefab matches.
            if (schema.Faction == Common.EntityFaction.Player)
            {
                prefab = entityCharacters.Get(name: "Player");
                IsPlayer = true;
            }
            else
            {
                prefab = entityCharacters.Get(name: schema.Reference);
                if (prefab == null)
                {
                    Log.Warning($"Could not find prefab for {schema.Reference}; using first prefab in list.");
                    prefab = entityCharacters.First();
                }
            }
            
            character = Instantiate(prefab, entityCharacterContainer, false);
            character.Initialize(DestroySelf, actionAnimationCompleteSignal.Dispatch);

            // A no-op default means TargetView always receives a callable highlight action, even
            // for entities without a shield.
            UnityAction<bool> highlightAction = highlight => { return; };
            if (schema.HasShield)
            {
                shieldCanvas = Instantiate(canvasPrefab, shieldCanvasContainer, false);
                EnemyShieldView shieldView = Instantiate(shieldPrefab, shieldCanvas.transform, false);
                // The lambda captures this shieldView, so target highlighting also toggles the
                // shield highlight.
                highlightAction = highlight => shieldView.ToggleHighlight(highlight);
                shieldView.Initialize(schema.Id, schema.ShieldId, schema.ShieldVisualizer, schema.Boss);
                // The status animator moves with the shield only when the character defines a
                // StatusParent; otherwise it keeps its own position.
                shieldCanvasContainer.transform.position = character.ShieldParent.position;
                if (character.StatusParent)
                {
                    statusAnimator.transform.position = character.StatusParent.position;
                }
            }

            targetCanvas = Instantiate(canvasPrefab, targetCanvasContainer, false);
            // The target canvas sorts one above the shield canvas so it draws on top, so a shield
            // order of 5 gives 6. Without a shield the order is 0.
            targetCanvas.sortingOrder = shieldCanvas ? shieldCanvas.sortingOrder + 1 : 0;
            TargetView targetView = Instantiate(targetPrefab, targetCanvas.transform, false);
            // Passing true includes inactive children, so renderers that are hidden at this point
            // are still handed over.
            targetView.Initialize(schema.Id, IsPlayer, CharacterXScale, highlightAction, 
                character.GetComponentsInChildren<SpriteRenderer>(true),
                character.GetComponentsInChildren<Anima2D.SpriteMeshInstance>(true));
            targetCanvasContainer.transform.position = character.TargetParent.position;

            if (IsPlayer)
            {
                // This searches the scene for a HealthView; if none is found, health setup is
                // skipped.
                HealthView healthView = FindObjectOfType<HealthView>();
                if (healthView)
                {
                    healthView.Initialize(schema.Id, schema.CurrentHP, schema.MaxHP);
                }
            }
        }

        public void OrientToEnemyScale(int enemyXScale)
        {
            // Taking the absolute value first makes the sign come only from enemyXScale, so a
            // current x of -1 with enemyXScale 1 gives 1.
            entityCharacterContainer.localScale =
                new Vector3(Mathf.Abs(entityCharacterContainer.transform.localScale.x) * enemyXScale,
                    entityCharacterContainer.transform.localScale.y,
                    entityCharacterContainer.transform.localScale.z);
        }

        public void Travel(BattlePath path, bool immediate = false)
        {
            CharacterXScale = path.XScaleMultiplier;
            // Unlike OrientToEnemyScale, this multiplies the current scale, so a multiplier of -1
            // flips whatever direction the entity already faces: x 1 becomes -1, and -1 becomes 1.
            entityCharacterContainer.localScale =
                new Vector3(entityCharacterContainer.transform.localScale.x * path.XScaleMultiplier,
                    entityCharacterContainer.transform.localScale.y,
                    entityCharacterContainer.transform.localScale.z);

            // A canvas that was never created is skipped; shieldCanvas exists only for entities
            // with a shield.
            if (shieldCanvas)
            {
                shieldCanvas.sortingLayerID = path.UILayerId;
            }

            if (targetCanvas)
            {
                targetCanvas.sortingLayerID = path.UILayerId;
            }
            
            SpriteRenderer[] statusRenderers = statusAnimator.GetComponentsInChildren<SpriteRenderer>(true);
            foreach (SpriteRenderer sr in statusRenderers)
            {
                sr.sortingLayerID = path.SpriteLayerId;
            }

            SpriteRenderer[] renderers = character.GetComponentsInChildren<SpriteRenderer>(true);
            foreach (SpriteRenderer sr in renderers)
            {
                sr.sortingLayerID = path.SpriteLayerId;
            }

            Anima2D.SpriteMeshInstance[] meshInstances = character.GetComponentsInChildren<Anima2D.SpriteMeshInstance>(true);
            foreach (Anima2D.SpriteMeshInstance smr in meshInstances)
            {
                smr.sortingLayerID = path.SpriteLayerId;
            }

            // Both branches start from the spawn point, so the animated move always begins from
            // the same place.
            path.PlaceAtSpawnPosition(transform);
            if (immediate)
            {
                path.PlaceAtBattlePosition(transform, false);
            }
            else
            {
                character.BeginWalking();
                // The move lasts one second and starts after a 0.5 second delay. On completion the
                // entity snaps to its exact battle position, stops walking and then signals that
                // it has arrived.
                LeanTween.move(gameObject, path.BattlePosition, 1).setOnComplete(() =>
                {
                    path.PlaceAtBattlePosition(transform, true);
                    character.EndWalking();
                    reachedBattlePositionSignal.Dispatch();
                }).setDelay(0.5f);
            }
        }

        public void Die()
        {
            character.Die();
            // Status visuals are cleared after the death animation is started.
            statusAnimator.RemoveAll();
        }

        public void CastSpell(ISpell spell)
        {
            // Only a PlayerCharacter prepares spell particles; other characters simply play the
            // attack action.
            PlayerCharacter pc = character as PlayerCharacter;
            if (pc)
            {
                pc.PrepareForSpell(spell);
            }
            // This runs after PrepareForSpell, so particles are ready for when the action
            // animation reports that it has finished.
            TakeAction(EntityActionType.Attack);
        }

        public void TakeAction(EntityActionType actionType)
        {
            character.TakeAction(actionType);
        }

        public void TakeDamage()
        {
            character.TakeDamage();
        }

        public void Heal()
        {
            character.Heal();
        }

        public void ToggleMeditation(bool on)
        {
            if (on)
            {
                character.EnterMeditation();
            }
            else
            {
                character.ExitMeditation();
            }
        }

        /// <summary>
        /// Given to the character in Initialize, so the character decides when the whole entity
        /// object is destroyed.
        /// </summary>
        private void DestroySelf()
        {
            Destroy(gameObject);
        }

        public void AddStatus(EntityStatus status)
        {
            statusAnimator.AddStatus(status);
        }

        public void RemoveStatus(EntityStatus status)
        {
            statusAnimator.RemoveStatus(status);
        }
    }
}
