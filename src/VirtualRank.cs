/*
 * Copies the top entries of the sibling VirtualRankList, built in its Awake before this Start,
 * into the score labels, highest first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class VirtualRank : MonoBehaviour
{
    [SerializeField]
    Text[] score;

    List<int> rankList;

    void Start()
    {
        rankList = GetComponent<VirtualRankList>().rankList;
        for(int i=0;i<score.Length;++i)
        {
            score[i].text = rankList[i].ToString();
        }
    }

    void Update()
    {

    }
}
