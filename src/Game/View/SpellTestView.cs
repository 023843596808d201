/*
 * Runs a spell test scene. On Awake it becomes the static Instance, wires the three buttons and
 * places a fresh test spell at every SpawnPoint in the scene. Clicking a test spell only logs a
 * spell with the opposite operator, dropping on it replaces it with such a spell, and pressing X
 * reloads the scene. Error text is appended through the static AddErrorMessage.
 */
using System;
using BRATETEC;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using Arithmagic.Game.Model;
using Arithmagic.Game.Common;

namespace Arithmagic.Game.View
{
    public class SpellTestView : MonoBehaviour
    {
        [SerializeField] private Button updateValues = null;
        [SerializeField] private Button clearErrors = null;
        [SerializeField] private Button newSpells = null;

        [SerializeField] private Text errorMessages = null;
        [SerializeField] private ScrollRect errorScrollRect = null;

        [SerializeField] private SpellView spellPrefab = null;

        public static SpellTestView Instance { get; private set; }

        public static void AddErrorMessage(string message)
        {
            // Does nothing when no test view exists, so code in other scenes can call it without a
            // check.
            if (!Instance) return;
            var text = Instance.errorMessages;
            text.text = text.text + "\n" + message;
            // A position of (0, 0) is the bottom of the scroll area, so the newest line stays in
            // view.
            Instance.errorScrollRect.normalizedPosition = new Vector2(0, 0);
        }

        private void SpawnNewSpells()
        {
            var points = FindObjectsOfType<SpawnPoint>();
            foreach(var point in points)
            {
                Init(point);
            }
        }

        private void Awake()
        {
            // Instance is set before SpawnNewSpells runs, so AddErrorMessage works from the first
            // spell onward.
            Instance = this;

            newSpells.onClick.AddListener(SpawnNewSpells);
            updateValues.onClick.AddListener(UpdateValues);
            clearErrors.onClick.AddListener(() => { errorMessages.text = string.Empty; });

            SpawnNewSpells();
        }

        private void UpdateValues()
        {
        }

        private void Update()
        {
            if (UnityEngine.Input.GetKeyUp(KeyCode.X))
            {
                // Reloading the active scene by name rebuilds all test spells and restores the
                // error text to its scene value.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }

        private void Init(SpawnPoint container)
        {
            var spell = Instantiate(spellPrefab);
            ISpell d_spell = new Spell(1, Operator.Addition, new SpellEffect(SpellType.Attack, 1), 5, OwnableReference.BasicAdditionSpell);
            spell.Initialize(d_spell, container);

            // Each lambda captures its own spell, so events from one spell change only that spell;
            // the dropped id is ignored.
            spell.clickedSignal.AddListener(() => OnSwipe(spell));

            spell.dropSignal.AddListener((int id) => OnDrop(spell));
        }

        private void OnDrop(SpellView spell)
        {
            // Addition flips to Subtraction, and every other operator flips to Addition.
            Operator newOp = spell.GetOperator() == Operator.Addition ? Operator.Subtraction : Operator.Addition;
            ISpell d_spell = new Spell(1, newOp, new SpellEffect(SpellType.Attack, 1), 3, OwnableReference.BasicAdditionSpell);

            spell.Replace(d_spell, SpellReplaceReason.Flipped);
        }

        private void OnSwipe(SpellView spell)
        {
            Operator newOp = spell.GetOperator() == Operator.Addition ? Operator.Subtraction : Operator.Addition;
            ISpell d_spell = new Spell(1, newOp, new SpellEffect(SpellType.Attack, 1), 5, OwnableReference.BasicAdditionSpell);

            Log.View("Showing opposite spell: " + d_spell);
        }

        private void OnClick(SpellView spell)
        {
            spell.Destroy(SpellConsumeReason.Cast);
        }
    }
}
