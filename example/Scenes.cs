// The scenes that Unity's scene files would hold: each script on its own object, and for each
// script's public object and component fields a blank placeholder named "Script.field" or
// "Script.field[i]", as the Inspector would link them. Placeholder objects start hidden, but for
// the few a scene shows from the start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Scenes
    {
        public const string Title = "MainTitle";

        // Each floor's monsters as MonsterLifeManager numbers them: the first index and the count.
        public static readonly (int first, int count)[] Floors =
            { (0, 1), (1, 11), (12, 43), (55, 21), (76, 66), (142, 41), (183, 44), (227, 71), (298, 34), (332, 34) };

        // Every monster's stats: a new hero (attack 10, defence 3) beats one in a few hits, and one
        // victory brings the first level-up.
        public const int MonsterLv = 1, MonsterHp = 20, MonsterAtk = 5, MonsterDfn = 2, MonsterExp = 30, MonsterMoney = 5;

        // Array fields and their lengths: enough for the highest index the scripts use. Any other
        // array is empty.
        static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
        {
            ["BattleManager.AtkTypeObj"] = 3, ["BattleManager.AttackTypeIcones"] = 4, ["BattleManager.Chamx3"] = 2,
            ["BattleManager.ChamHeroHandJan"] = 3, ["BattleManager.ChamHeroHandOther"] = 3, ["BattleManager.ChamLabelInter"] = 3,
            ["BattleManager.ChamLabelJapan"] = 3, ["BattleManager.ChamLabelKorea"] = 3, ["BattleManager.ChamMonsterHandJan"] = 3,
            ["BattleManager.ChamMonsterHandOther"] = 3, ["BattleManager.DialogBattle"] = 7, ["BattleManager.EnemyBackChamF"] = 71,
            ["BattleManager.EnemyBackChamL"] = 71, ["BattleManager.EnemyBackChamR"] = 71, ["BattleManager.EnemyNumB"] = 71,
            ["BattleManager.FinalEffect2"] = 2, ["BattleManager.HeroBackChamFirst"] = 3, ["BattleManager.SkillIcon"] = 8,
            ["BattleManager.battleAvata1"] = 51, ["BattleManager.battleAvata2"] = 51, ["BattleManager.battleAvata3"] = 51,
            ["BattleManager.finalAttackObj"] = 4, ["BattleManager.healObj"] = 4, ["BattleManager.volcanoObj"] = 4,
            ["BattleManager.heroskillSelect"] = 6, ["BattleManager.runeRand"] = 5, ["BattleManager.skillBlockBtn"] = 6,
            ["BattleManager.skillLVBlockBtn"] = 6, ["BattleManager.speed2x"] = 2, ["BattleManager.tutoLabel"] = 19,
            ["BattleManager.tutoObj"] = 18, ["Dialog.CharactorAni"] = 3, ["Dialog.dialogs"] = 1,
            ["EventFloorManager.eventLifeNum"] = 6, ["GameManager.ArmorIconOut"] = 10, ["GameManager.RingIconOut"] = 10,
            ["GameManager.WeaponIconOut"] = 10, ["GameManager.sArmorIcon"] = 10, ["GameManager.sRingIcon"] = 10,
            ["GameManager.sWeaponIcon"] = 10, ["GameManager.BattleUI"] = 2, ["GameManager.NormalUI"] = 2,
            ["GameManager.HeroAvataAni1"] = 20, ["GameManager.HeroAvataAni2"] = 20, ["GameManager.HeroAvataAni3"] = 20,
            ["GameManager.avataChoiceBlock"] = 2, ["GameManager.avataDoBlock"] = 2, ["GameManager.backBtnObj"] = 12,
            ["GameManager.gameControll"] = 3, ["GameManager.pauseCancel"] = 2, ["GameManager.skillChoiceIcon"] = 3,
            ["GameManager.skillChoiceInfor"] = 4, ["GameManager.statUp"] = 3, ["GameManager.inGameMonLife"] = 366,
            ["GameManager.inGameLockLife"] = 4, ["LockLifeManager.locks"] = 5, ["MainScene.back3Btn"] = 1,
            ["MainScene.mLangLabel"] = 7, ["MainScene.MainEventLifeNum"] = 6, ["MainScene.MainLockNum"] = 4,
            ["MainScene.monlife"] = 366, ["MainScene.locklife"] = 4, ["SwitchManager.lockNum"] = 1,
            ["SwitchManager.lockDoors"] = 1,
        };

        // Placeholders a scene shows from the start: the map's HUD, the switch's door and the locks.
        static readonly string[] ShownAtStart = { "GameManager.NormalUI", "SwitchManager.lockDoors", "LockLifeManager.locks" };

        /// <summary>Destroys the loaded scene and builds the named one: MainTitle, or the map of the saved floor.</summary>
        public static void Load(string name)
        {
            SceneManager.sceneBuilder = Build;
            SceneManager.LoadScene(name);
        }

        static void Build(string name)
        {
            var scripts = name == Title ? TitleScene() : MapScene();
            foreach (var script in scripts) Fill(script);
        }

        static List<MonoBehaviour> TitleScene() => new List<MonoBehaviour>
        {
            Script<MainScene>("MainScene"), Script<BackBtn>("BackBtn"), Script<MainTitleSnd>("MainTitleSnd"), Script<Opening>("Opening"),
        };

        static List<MonoBehaviour> MapScene()
        {
            var scripts = new List<MonoBehaviour>();
            var game = Add(scripts, Script<GameManager>("GameManager"));
            var battle = Add(scripts, Script<BattleManager>("BattleManager"));
            Add(scripts, Script<SoundManager>("SoundManager"));
            Add(scripts, Script<Dialog>("Dialog"));
            Add(scripts, Script<SaveManager>("SaveManager"));
            Add(scripts, Script<TimeManager>("TimeManager"));
            Add(scripts, Script<BackBtn>("BackBtn"));
            var life = Add(scripts, Script<MonsterLifeManager>("MonsterLifeManager"));
            var locks = Add(scripts, Script<LockLifeManager>("LockLifeManager"));
            Add(scripts, Script<EventFloorManager>("EventFloorManager"));
            Add(scripts, Script<SwitchManager>("SwitchManager"));

            var hero = Object("Hero");
            hero.tag = "Hero";
            hero.transform.position = new Vector3(2.4f, 3.5f, 0);
            game.Hero = hero;

            var (first, count) = Floors[PlayerPrefs.GetInt("stageFloor")];
            life.monsteres = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                var monster = Add(scripts, Script<MonsterManager>("Monster" + i));
                monster.MonsterNum = first + i;
                monster.MonsterListNum = i;
                monster.MonsterLv = MonsterLv;
                monster.MonsterHp = monster.MonsterFullHp = MonsterHp;
                monster.MonsterAtk = MonsterAtk;
                monster.MonsterDfn = MonsterDfn;
                monster.MonsterExp = MonsterExp;
                monster.MonsterMoney = MonsterMoney;
                life.monsteres[i] = monster.gameObject;
            }
            // The doors are the locks that LockLifeManager hides by lockSaveNum; locks[4] stays a placeholder.
            locks.locks = new GameObject[Lengths["LockLifeManager.locks"]];
            for (int k = 0; k < 4; k++)
            {
                var door = Add(scripts, Script<LockManager>("Door" + k));
                door.lockNum = k;
                door.lockSaveNum = k;
                locks.locks[k] = door.gameObject;
            }
            Add(scripts, Script<BtnCtl>("Switch0")).tempNum = 0;
            Add(scripts, Script<MapBackTest>("MapBackTest")).Hero = hero;

            var miss = Add(scripts, Script<MissLabel>("MissLabel"));
            miss.gameObject.SetActive(false);
            battle.MissLabel = miss.gameObject;
            var hand = Add(scripts, Script<ChamHand>("ChamHand"));
            hand.gameObject.SetActive(false);
            battle.ChamHand = hand.gameObject;

            // The hero's animation is on BattleManager's own object, so its events reach BattleManager.
            battle.HeroAttackMotion = battle.gameObject;
            var animator = battle.GetComponent<Animator>();
            animator.clips["FinalAttack_01"] = Clip(8f, 1f, 0.7f, "EnemyDamLabel1", "EnemyDamLabel2", "EnemyDamLabel3", "EnemyDamLabel4",
                "EnemyDamLabel5", "EnemyDamLabel6", "EnemyDamLabel7", "EnemyDamLabel8");
            animator.clips["FinalAttack_02"] = Clip(9f, 1.5f, 1f, "EnemyDamLabel2_1", "EnemyDamLabel2_2", "EnemyDamLabel2_3",
                "EnemyDamLabel2_4", "EnemyDamLabel2_5", "EnemyDamLabel2_6");
            animator.clips["FinalAttack_03"] = Clip(7f, 3f, 0f, "HeroHealLabel1");
            return scripts;
        }

        static T Add<T>(List<MonoBehaviour> scripts, T script) where T : MonoBehaviour
        {
            scripts.Add(script);
            return script;
        }

        // A clip of that length whose events call the methods from time first, one every gap seconds.
        static AnimationClip Clip(float length, float first, float gap, params string[] methods)
        {
            var clip = new AnimationClip { name = "clip", length = length };
            for (int i = 0; i < methods.Length; i++)
                clip.events.Add(new AnimationEvent { time = first + i * gap, functionName = methods[i] });
            return clip;
        }

        static T Script<T>(string name) where T : MonoBehaviour, new() => Object(name).AddComponent<T>();

        // A scene object: animated and with a sound source, as the scripts use them on any object.
        static GameObject Object(string name)
        {
            var o = new GameObject(name);
            o.AddComponent<Animator>();
            o.AddComponent<AudioSource>();
            return o;
        }

        static void Fill(MonoBehaviour script)
        {
            string owner = script.GetType().Name;
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                string name = owner + "." + field.Name;
                var type = field.FieldType;
                var value = field.GetValue(script);
                if (type.IsArray)
                {
                    // An array the scene has begun keeps its entries; the empty ones get placeholders.
                    var array = (Array)value ?? Array.CreateInstance(type.GetElementType(), Lengths.TryGetValue(name, out var n) ? n : 0);
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null && Placeholder(type.GetElementType(), name, $"{name}[{i}]", field.Name) is object p) array.SetValue(p, i);
                    field.SetValue(script, array);
                }
                else if (value == null && Placeholder(type, name, name, field.Name) is object p)
                {
                    field.SetValue(script, p);
                }
            }
        }

        static object Placeholder(Type type, string field, string name, string shortName)
        {
            if (type == typeof(GameObject))
            {
                var o = Object(name);
                o.SetActive(ShownAtStart.Contains(field));
                return o;
            }
            if (type == typeof(AudioClip)) return new AudioClip { name = shortName };
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            var holder = new GameObject(name);
            return typeof(GameObject).GetMethod(nameof(GameObject.AddComponent)).MakeGenericMethod(type).Invoke(holder, null);
        }
    }
}
