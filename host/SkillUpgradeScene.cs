// The skill upgrade scene: one purchase row an upgradeable attribute and the skill points.
using Arithmagic.SkillUpgrade;
using Arithmagic.SkillUpgrade.View;
using Arithmagic.View;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        private static void SkillUpgrade()
        {
            Global();
            var root = new GameObject("Root");
            // With the root inactive, the components added under it get no Awake until
            // SetActive(true) at the end, so every field set below is in place before they run.
            root.SetActive(false);
            root.AddComponent<SkillUpgradeRoot>();
            var list = Add<SkillUpgradeListView>(root, "SkillUpgradeListView");
            Click(Add<Button>(list.gameObject, "backButton"), list, "ClickBack");
            var prefab = Engine.CreatePrefab("Upgrade");
            var row = prefab.AddComponent<PurchaseView>();
            // Parenting cost under costObject with its local values kept makes cost show and hide
            // along with costObject.
            Get<Component>(row, "cost").transform.SetParent(Get<GameObject>(row, "costObject").transform, false);
            Click(Get<Button>(row, "buyButton"), row, "ClickBuy");
            // The list's instantiator makes its rows from this PurchaseView prefab, whose buy
            // button was wired just above.
            Set(Get<PrefabInstantiator>(list, "viewPrefabber"), "prefab", prefab);
            var points = Add<SkillPointView>(root, "SkillPointView");
            var ftue = Add<SkillUpgradeFTUEView>(root, "SkillUpgradeFTUEView");
            Set(ftue, "skillPointContainer", points.transform);
            Set(ftue, "pointerPrefab", PointerPrefab());
            Add<CheatView>(root, "CheatView");
            root.SetActive(true);
        }
    }
}
