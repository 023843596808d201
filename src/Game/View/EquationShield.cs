/*
 * Shows an equation shield as a row of token objects and drives its animator. Initialize rebuilds
 * the token objects only when the model's count or token types differ, then writes every token's
 * value, sets the ShieldValue integer and fires Spawn. Collapse and AddModifier simply run
 * Initialize again with the new visualizer. Disable fires Correct, and when that state exits, the
 * Correct behaviour calls Destroy. DestroyShieldThenCreateNew stores the next visualizer and fires
 * Incorrect, and on exit from that state ShowNextState applies the stored visualizer.
 */
using System;
using System.Collections.Generic;
using Arithmagic.Game.Model;
using strange.extensions.signal.impl;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public class EquationShield : ShieldDisplay
    {
        private static readonly int SpawnTrigger = Animator.StringToHash("Spawn");
        private static readonly int ShieldValueInt = Animator.StringToHash("ShieldValue");
        private static readonly int CorrectTrigger = Animator.StringToHash("Correct");
        private static readonly int IncorrectTrigger = Animator.StringToHash("Incorrect");
        
        [SerializeField] private Animator animator = null;
        [SerializeField] private Transform tokenContainer = null;
        [SerializeField] private NumericEquationShieldToken numericTokenPrefab = null;
        [SerializeField] private OperatorEquationShieldToken operatorTokenPrefab = null;
        [SerializeField] private ParenthesesEquationShieldToken parenthesesTokenPrefab = null;
        [SerializeField] private VariableEquationShieldToken variableTokenPrefab = null;
        [SerializeField] private VariableOperatorEquationShieldToken variableOperatorPrefab = null;

        /// <summary>
        /// Holds a visualizer waiting for the Incorrect animation to finish; it is consumed once by
        /// ShowNextState.
        /// </summary>
        private IShieldVisualizer nextState = null;
        /// <summary>
        /// This is null until the first Initialize and parallels the model token list by index.
        /// </summary>
        private List<IEquationShieldToken> tokens = null;
        
        public override void Initialize(IShieldVisualizer visualizer)
        {
            List<ShieldVisualToken> modelTokens = visualizer.Tokens;

            ValidateTokens(modelTokens);
            UpdateTokens(modelTokens);
            animator.SetInteger(ShieldValueInt, visualizer.Value);

            animator.SetTrigger(SpawnTrigger);
        }

        public override void AddModifier(IShieldVisualizer shieldVis, BRATETEC.Operator op, int spellValue)
        {
            // The shield is redrawn entirely from shieldVis, so the Spawn trigger fires again.
            Initialize(shieldVis);
        }

        public override void Collapse(IShieldVisualizer visualizer)
        {
            Initialize(visualizer);
        }

        public override void Disable(IShieldVisualizer visualizer)
        {
            animator.SetTrigger(CorrectTrigger);
        }

        public override void DestroyShieldThenCreateNew(IShieldVisualizer visualizer)
        {
            nextState = visualizer;
            animator.SetTrigger(IncorrectTrigger);
        }

        public void ShowNextState()
        {
            // The null check makes a repeated call harmless once the pending state has been
            // applied.
            if (nextState != null)
            {
                Initialize(nextState);
                nextState = null;
            }
        }

        public void Destroy()
        {
            // Unity defers object destruction to the end of the frame, so the signal dispatch
            // below still runs.
            Destroy(gameObject);
            destroyedSignal.Dispatch();
        }

        private void ValidateTokens(List<ShieldVisualToken> modelTokens)
        {
            bool setNewTokens = false;
            if (tokens == null)
            {
                setNewTokens = true;
                tokens = new List<IEquationShieldToken>();
            }

            // Matches compares token types only, so [3, +, 4] followed by [5, -, 4] reuses every
            // object and only the text changes. A count change, such as 3 tokens to 5, forces a
            // full rebuild.
            if (modelTokens.Count != tokens.Count)
            {
                setNewTokens = true;
            }
            else
            {
                for (int i = 0; i < modelTokens.Count; i++)
                {
                    if (!tokens[i].Matches(modelTokens[i]))
                    {
                        setNewTokens = true;
                        break;
                    }
                }
            }

            if (setNewTokens)
            {
                // Old token objects are destroyed before new ones are created, and new ones are
                // appended under tokenContainer in model order.
                foreach (IEquationShieldToken token in tokens)
                {
                    token.Destroy();
                }
                tokens.Clear();

                foreach (ShieldVisualToken mt in modelTokens)
                {
                    IEquationShieldToken createdToken;
                    switch (mt.Type)
                    {
                        case ShieldVisualTokenType.Numeric:
                            createdToken = Instantiate(numericTokenPrefab, tokenContainer, false);
                            break;
                        case ShieldVisualTokenType.Parentheses:
                            createdToken = Instantiate(parenthesesTokenPrefab, tokenContainer, false);
                            break;
                        case ShieldVisualTokenType.VariableNumeric:
                            createdToken = Instantiate(variableTokenPrefab, tokenContainer, false);
                            break;
                        case ShieldVisualTokenType.VariableOperator:
                            createdToken = Instantiate(variableOperatorPrefab, tokenContainer, false);
                            break;
                        case ShieldVisualTokenType.Operator:
                            createdToken = Instantiate(operatorTokenPrefab, tokenContainer, false);
                            break;
                        default:
                            // An unknown type throws in the middle of a rebuild, leaving tokens
                            // holding only the objects created so far.
                            throw new NotImplementedException("Unexpected model token type: " + mt.Type);
                    }
                    createdToken.Initialize(mt);
                    tokens.Add(createdToken);
                }
            }
        }

        private void UpdateTokens(List<ShieldVisualToken> modelTokens)
        {
            // Once ValidateTokens has finished, the two counts are equal, so this throws only if
            // that invariant is broken.
            if (modelTokens.Count != tokens.Count)
            {
                throw new ArgumentOutOfRangeException("modelTokens count was not equal to token object count!");
            }

            for (int i = 0; i < modelTokens.Count; i++)
            {
                // Values are paired by index with the objects ValidateTokens kept or created.
                tokens[i].UpdateValue(modelTokens[i]);
            }
        }
    }
}
