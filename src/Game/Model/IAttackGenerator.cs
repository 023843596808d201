/*
 * Yields successive AttackPower values through a single Next call.
 */
using Arithmagic.Data.Models;
using Arithmagic.Common;
using Arithmagic.Data;
using Arithmagic.Model;

namespace Arithmagic.Game.Model
{
    public interface IAttackGenerator
    {
        AttackPower Next();
    }
}
