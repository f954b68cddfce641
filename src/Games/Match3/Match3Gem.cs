/*
 * Holds one gem's type, its grid row and column, and its sprite. Its local position is always
 * column and row times GemOffset. SetPos changes only the logical cell, and RefreshPos then tweens
 * the visual to it.
 */
using DG.Tweening;
using UnityEngine;

namespace Games.Match3
{
    public sealed class Match3Gem : BaseMonoBehaviour
    {
        [SerializeField] private tk2dSprite _sprite;

        private int _gemId;
        private int _row;
        private int _column;

        public int GemId  => _gemId;
        public int Row    => _row;
        public int Column => _column;

        /// <summary>
        /// Rolls a new type for the gem while keeping its current cell.
        /// </summary>
        public void InitGem()
        {
            InitGem(_row, _column);
        }
        public void InitGem(int row, int column)
        {
            // The gem starts at its own cell, so no drop animation is needed.
            InitGem(row, column, row, column);
        }
        public void InitGem(int row, int column, int startRow, int startColumn)
        {
            // The int Random.Range excludes the upper bound, so ids run from 0 to GemTypesCount -
            // 1 and are also used as sprite ids.
            _gemId = Random.Range(0, SceneController<Match3GameController>.Instance.Configs.GridConfig.GemTypesCount);
            SetPos(row,column);
            _sprite.SetSprite(_gemId);
            transform.localScale = Vector3.one;

            // The gem is placed at the start cell. A later RefreshPos can then tween it to its
            // logical cell, for example to drop it in from above.
            transform.localPosition = new Vector3(startColumn * SceneController<Match3GameController>.Instance.Configs.GridConfig.GemOffset,startRow*SceneController<Match3GameController>.Instance.Configs.GridConfig.GemOffset,0);
        }

        public void Matched()
        {
            transform.DOScale(Vector3.zero, 0.2f);
            SceneController<Match3GameController>.Instance.PlayEffect(transform);
        }

        public void SetPos(int row, int col)
        {
            _row = row;
            _column = col;
        }

        public void RefreshPos()
        {
            // For example, column 3 and row 2 with a GemOffset of 1.2 gives the point (3.6, 2.4).
            // Z is kept.
            Vector3 pos = new Vector3(_column*SceneController<Match3GameController>.Instance.Configs.GridConfig.GemOffset, _row*SceneController<Match3GameController>.Instance.Configs.GridConfig.GemOffset, transform.localPosition.z);
            transform.DOLocalMove(pos,0.2f);
        }
        

    }
}
