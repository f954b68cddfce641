/*
 * One animal entry: Id is matched against gem ids and is used as the feed sprite id.
 */
using System;
using UnityEngine;

namespace Games.Match3
{
    [Serializable]
    public class Match3Animal
    {
        public int Id;
        public Transform Animal;
        public Transform FeedWp;
    }
}
