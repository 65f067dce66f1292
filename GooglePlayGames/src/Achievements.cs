/*
 * Stores achievement entries by key in a private dictionary; Add builds each Entry with progress
 * zero and not completed, and Init is an overridable no-op.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievements
{
    public static readonly string ACHIEVEMENT;
    public static readonly string BRAG = null;

    private Dictionary<string, Entry> achievements = new Dictionary<string, Entry>();

    public virtual void Init()
    {
    }

    public void Add(string key, int max, string name, int gcpoints)
    {
        // Indexer assignment, so a repeated key replaces the earlier entry instead of throwing.
        achievements[key] = new Entry(key, max, name, gcpoints);
    }
}

public class Entry
{
    public string key;
    public int current;
    public int max;
    public bool completed;
    public string name;
    public int gcpoints;

    public Entry(string key, int max, string name, int gcpoints)
    {
        this.key = key;
        this.current = 0;
        this.max = max;
        this.completed = false;
        this.name = name;
        this.gcpoints = gcpoints;
    }
}
