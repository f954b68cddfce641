/*
 * Maps level ids and level names to level records read from the LevelsConfig resource when the
 * dictionary is constructed. Each lookup returns the first matching record, or logs an exception
 * and returns null when no record matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LevelChangerFramework
{
    public sealed class LevelChangerDictionary : AbstractFactory<LevelData, LevelId>
    {
        private List<LevelData> _data = new List<LevelData>();

        public LevelChangerDictionary()
        {
            Filling();
        }

        protected override void Filling()
        {
            // Runs from the constructor, so each instance reads the config once.
            _data = FileManager.LoadConfigFromResources<List<LevelData>>("LevelsConfig");
        }

        public override LevelData GetObject(LevelId key)
        {
            // If the config holds duplicate ids, the earliest entry wins.
            var result = _data.FirstOrDefault(a => a.Level == key);
            if (result != null)
            {
                return result;
            }
            else
            {
                UnityEngine.Debug.LogException(new Exception("Not found level data for LevelId = " + key));
                return null;
            }
        }

        public LevelData GetDataByLevelName(string levelName)
        {
            var result = _data.FirstOrDefault(a => a.LevelName == levelName);
            if (result != null)
            {
                return result;
            }
            else
            {
                UnityEngine.Debug.LogException(new Exception("Not found level with name = " + levelName));
                return null;
            }
        }
    }
}
