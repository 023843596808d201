/*
 * Grants ownables and lists the granted ones; separately adds to a perfect count and checks
 * achievements.
 */
using System.Collections.Generic;
using Arithmagic.Data.Models;

namespace Arithmagic.Game.Model
{
    public interface IOwnableGranter
    {
        IEnumerable<Ownable> GrantedOwnables { get; }
        void Grant(Ownable ownable);
    }

    public interface IPerfectCounter
    {
        void Add(int n);
        void CheckAchievements();
    }
}
