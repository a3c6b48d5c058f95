/*
 * Skill data: a cooldown and a list of description strings.
 */
using System.Collections.Generic;

/// <summary>技能</summary>
public class Skill : IDs
{
    public float CD;
    /// <summary>描述，&lt;value&gt; 处填数值</summary>
    public List<string> info = new List<string>();
}
