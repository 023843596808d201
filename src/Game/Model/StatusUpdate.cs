/*
 * Pairs an id with one EntityStatus to be added or removed, as carried by the add and remove
 * status signals.
 */
namespace Arithmagic.Game.Model {
public class StatusUpdate {
    public readonly int Id;
    public readonly EntityStatus Status;

    public StatusUpdate(int id, EntityStatus status) {
        Id = id;
        Status = status;
    }
}
}
