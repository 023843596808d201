/*
 * Declares the StrangeIoC signal types that carry game events between the model, commands and
 * views. Each class is an empty subclass of a generic Signal, and its type arguments fix the
 * payload a listener receives, in that order. For example, EntitySpawnedSignal delivers a wave
 * number and then a schema to BattleMediator.SpawnEntity. The comments group the signals by
 * direction: model to model, model to view, from mana pool views, and view to model.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using Arithmagic.Game.Level.Model;
using Arithmagic.Game.Model;
using Arithmagic.Game.Common;

namespace Arithmagic.Game {
// Model to Model (commands)
public class SpawnEnemySignal : Signal<string> {}
public class SpawnPlayerSignal : Signal {}

// Model to View
public class EntitySpawnedSignal : Signal<int, EntityViewSchema> {}
public class GameUpdateSignal : Signal {}
/// <summary>
/// BattleMediator dispatches this once its listeners are attached, so whoever listens learns that
/// spawn events will now reach the battle view.
/// </summary>
public class BattleViewReadySignal : Signal {}
public class EncounterResumeSignal : Signal {}
public class NewWaveSignal : Signal<LevelViewInfo.WaveData> {}
public class EntityHealthUpdateSignal : Signal<HealthUpdate> {}
public class EntityAddStatusSignal : Signal<StatusUpdate> {}
public class EntityRemoveStatusSignal : Signal<StatusUpdate> {}
/// <summary>
/// EntityMediator re-dispatches this as VTVSpawnDropsAtPositionSignal, adding the character's
/// position, but only when the entity id matches its own view.
/// </summary>
public class MTVEntitySpawnDropsSignal : Signal<DropViewData> { }
public class VTVSpawnDropsAtPositionSignal : Signal<DropViewData, Vector3> { }
public class EntityShieldUpdateSignal : Signal<ShieldUpdate> {}
public class EntityTakeActionSignal : Signal<IEntityAction> {}
public class EntityActionCompleteSignal : Signal<IEntityAction> {}
public class EntityReachedBattlePositionSignal : Signal<int> { }
public class EntityModifyShieldSignal : Signal<int, int, IShieldVisualizer, ISpell> { }
public class ReorientPlayerSignal : Signal<int> { }
public class GameOverSignal : Signal<bool> { }
public class InitializeGameSignal : Signal { }
public class ManaPoolUpdateSignal : Signal<ISpell, int> {} // new spell and mana pool remaining count
public class ManaPoolReplaceSpellSignal : Signal<ISpell, SpellReplaceReason> {}
public class ManaPoolReplaceOtherSpellSignal : Signal<int, ISpell, SpellReplaceReason> {}
public class ManaPoolToggleGenerationSignal : Signal<bool> {} // generation active
public class MTVResetSpellSignal : Signal<int> { }

// From mana pool views
public class SpellDropSignal : Signal<int> {} // id
/// <summary>
/// The nested Data struct bundles an enemy id and a spell id into one payload, because the signal
/// carries a single argument; SpellCastSignal reuses the same Data type.
/// </summary>
public class SpellDroppedOnEnemySignal : Signal<SpellDroppedOnEnemySignal.Data> {
    public struct Data {
        public readonly int EnemyId;
        public readonly int SpellId;
        public Data(int enemyId, int spellId) {
            EnemyId = enemyId;
            SpellId = spellId;
        }
    }
}
public class SpellCastSignal : Signal<SpellDroppedOnEnemySignal.Data> {}
public class SpellFlipSignal : Signal<int> {} // id
public class DragSpellCombineSignal : Signal<SpellDrop> {}
public class SpellDestroySignal : Signal<int> {} // id
/// <summary>
/// EntityMediator acts on this only for the player view and only when the reason is Cast, so other
/// consume reasons play no cast animation.
/// </summary>
public class ConsumeSpellSignal : Signal<ISpell, SpellConsumeReason> {}
public class RawConsumeSpellSignal : Signal<int> {}
public class SelectSpellSignal : Signal<int> {}
public class SpellToggleSelectedSignal : Signal<int, bool> {} // spell id, set selected

// View To Model
public class VTMSpellFlipRequestSignal : Signal<int> {}
public class VTMSpellCombineRequestSignal : Signal<SpellDrop> {}

// From Battle Thingy
public class StartSignal : Signal {}

}
