/*
 * Builds a ten-slot roster of opponent names for a chosen league. Each slot index is treated as a
 * level, and a name is eligible for slot i only if its minLevel to maxLevel range contains i. A
 * name is drawn at random from the eligible ones, and it is redrawn when it matches an earlier
 * slot, ignoring case. The five name tables are static and are filled once, on the first draw,
 * then reused by every later call. The result is left in the shared static Roster array, which
 * each call to BuildRoster replaces.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One name-table entry, with the inclusive range of roster slots it may fill.
/// </summary>
public class AIName
{
	public string name;

	/// <summary>
	/// Entries that set only maxLevel leave this at 0, so they are eligible from the first slot.
	/// </summary>
	public int minLevel;
	public int maxLevel;
}
public class NameGen
{
	/// <summary>
	/// Set after the tables are first built, so GetName builds them only on its first call.
	/// </summary>
	private static bool init;
	
	private static List<AIName> minor;
	private static List<AIName> major;
	private static List<AIName> global;
	private static List<AIName> sector;
	private static List<AIName> galactic;

	/// <summary>
	/// Stays null until BuildRoster runs, and each run replaces it with a new array.
	/// </summary>
	public static string[] Roster = null;
	


	/// <summary>
	/// Fills the slots in order, so each slot's duplicate check only looks at slots already chosen.
	/// </summary>
	public static void BuildRoster(LeagueType league)
	{
		// The length of ten also sets the highest level drawn, since slot index 9 is the last
		// value passed as the level.
		Roster = new string[10];

		for( int i = 0; i < Roster.Length; ++i)
		{
			bool nameMatch = false;
			int attempts = 0;

			// Redraws up to 100 times while the name equals an earlier one, ignoring case. If the
			// 100th draw still matches, it is kept, so a duplicate is possible but the loop always
			// ends.
			do{
				++attempts;
				nameMatch = false;
				// The slot index i is passed as the level, so slot 0 only gets names whose
				// minLevel is 0.
				Roster[i] = GetName(league, i);
				if(i > 0)
				{
					for(int j = 0; j < i; ++j)
					{
						// The flag is not reset inside the inner loop, so one match among the
						// earlier slots is enough to force a redraw.
						if(Roster[i].ToLower() == Roster[j].ToLower())
						{
							nameMatch = true;
						}
					}
				}
			}while((nameMatch == true)&&(attempts < 100));


		}
	}


	/// <summary>
	/// Returns a random name whose level range contains match from the league's table, or a fixed
	/// fallback name when no entry fits.
	/// </summary>
	private static string GetName(LeagueType league, int match)
	{
		// Lazy setup: the first call builds all five tables before any lookup.
		if(init == false)
		{
			InitializeNames();
			init = true;
		}

		// Starts as the minor table, so a league value not handled by the switch draws from that
		// table.
		List<AIName> groupList = minor;
		switch(league)
		{
			case LeagueType.Minor:
				groupList = minor;
				break;
			case LeagueType.Major:
				groupList = major;
				break;
			case LeagueType.Global:
				groupList = global;
				break;
			case LeagueType.Sector:
				groupList = sector;
				break;
			case LeagueType.Galactic:
				groupList = galactic;
				break;
		}
		
		// Collects every entry whose inclusive range holds the level. For example, in the minor
		// table level 3 matches the 18 entries with range 0 to 4 and the 10 with range 2 to 6,
		// giving 28 candidates.
		List<AIName> fittingList = new List<AIName>();
		for(int i = 0; i < groupList.Count; ++i)
		{
			if((match <= groupList[i].maxLevel) && (match >= groupList[i].minLevel))
			{
				fittingList.Add(groupList[i]);
			}
		}

		if(fittingList.Count > 0)
		{
			// Unity's integer Random.Range excludes its upper bound, so the index stays between 0
			// and Count minus 1.
			return fittingList[UnityEngine.Random.Range(0, fittingList.Count)].name;
		}


		// Reached only when no entry covers the level. With the tables below, every level from 0
		// to 9 has at least one entry.
		return "Joe";

	}


	/// <summary>
	/// Builds all five tables. Each builder replaces its list outright, so running this again would
	/// rebuild from scratch rather than add duplicates.
	/// </summary>
	private static void InitializeNames()
	{
		BuildMinor();
		BuildMajor();
		BuildGlobal();
		BuildSector();
		BuildGalactic();
	}
	/// <summary>
	/// Each table has five tiers: 18 names for levels 0 to 4, 10 for 2 to 6, 6 for 5 to 7, 3 for 7
	/// to 8, and 1 for level 9. Overlapping ranges mix tiers in the middle slots.
	/// </summary>
	private static void BuildMinor()
	{

		minor = new List<AIName>();
		minor.Add(new AIName{ name = "Tiger", maxLevel = 4 });
		minor.Add(new AIName{ name = "Theo", maxLevel = 4 });
		minor.Add(new AIName{ name = "Locke", maxLevel = 4 });
		minor.Add(new AIName{ name = "Phoenix", maxLevel = 4 });
		minor.Add(new AIName{ name = "Connor", maxLevel = 4 });
		minor.Add(new AIName{ name = "Orion", maxLevel = 4 });
		minor.Add(new AIName{ name = "Weldon", maxLevel = 4 });
		minor.Add(new AIName{ name = "Nebru", maxLevel = 4 });
		minor.Add(new AIName{ name = "Andromeda", maxLevel = 4 });
		minor.Add(new AIName{ name = "Echo", maxLevel = 4 });
		minor.Add(new AIName{ name = "Lark", maxLevel = 4 });
		minor.Add(new AIName{ name = "Mercy", maxLevel = 4 });
		minor.Add(new AIName{ name = "Ronan", maxLevel = 4 });
		minor.Add(new AIName{ name = "Blade", maxLevel = 4 });
		minor.Add(new AIName{ name = "Maximus", maxLevel = 4 });
		minor.Add(new AIName{ name = "Titus", maxLevel = 4 });
		minor.Add(new AIName{ name = "Alexa", maxLevel = 4 });
		minor.Add(new AIName{ name = "Hank", maxLevel = 4 });



		// Slots 2 to 4 draw from both this tier and the one above, so one roster can mix names
		// from both.
		minor.Add(new AIName{ name = "Arden", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Maxwell", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Archer", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Jetsam", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Slackwater", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Envoi", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Ulysees", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Cain", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Ares", minLevel = 2, maxLevel = 6 });
		minor.Add(new AIName{ name = "Krox", minLevel = 2, maxLevel = 6 });

		// From level 5 onward the first tier no longer fits, so slot 5 draws from this tier and
		// the 2 to 6 tier, 16 names in all.
		minor.Add(new AIName{ name = "Finn", minLevel = 5, maxLevel = 7 });
		minor.Add(new AIName{ name = "Hugo", minLevel = 5, maxLevel = 7 });
		minor.Add(new AIName{ name = "Storm", minLevel = 5, maxLevel = 7 });
		minor.Add(new AIName{ name = "Kane", minLevel = 5, maxLevel = 7 });
		minor.Add(new AIName{ name = "Killian", minLevel = 5, maxLevel = 7 });
		minor.Add(new AIName{ name = "Dante", minLevel = 5, maxLevel = 7 });

		// Slot 8 has only these three candidates, one of which may already be taken by slot 7.
		minor.Add(new AIName{ name = "Roper", minLevel = 7, maxLevel = 8 });
		minor.Add(new AIName{ name = "Enzo", minLevel = 7, maxLevel = 8 });
		minor.Add(new AIName{ name = "Balthazar", minLevel = 7, maxLevel = 8 });

		// The only entry for level 9, so slot 9 always gets this name. No earlier slot can hold
		// it, so it is never redrawn.
		minor.Add(new AIName{ name = "Gammon", minLevel = 9, maxLevel = 9 });
	}
	
	/// <summary>
	/// Same five-tier layout as the minor table. Its first tier repeats names that are higher tiers
	/// in the minor table, and its 2 to 6 tier begins with the minor table's 7 to 8 names.
	/// </summary>
	private static void BuildMajor()
	{
		major = new List<AIName>();
		major.Add(new AIName{ name = "Columbus", maxLevel = 4 });
		major.Add(new AIName{ name = "Detroit", maxLevel = 4 });
		major.Add(new AIName{ name = "Driver", maxLevel = 4 });
		major.Add(new AIName{ name = "Finch", maxLevel = 4 });
		major.Add(new AIName{ name = "Hunt", maxLevel = 4 });
		major.Add(new AIName{ name = "Sender", maxLevel = 4 });
		major.Add(new AIName{ name = "Racer", maxLevel = 4 });
		major.Add(new AIName{ name = "Dash", maxLevel = 4 });
		major.Add(new AIName{ name = "Jax", maxLevel = 4 });
		major.Add(new AIName{ name = "Diesel", maxLevel = 4 });
		major.Add(new AIName{ name = "Nero", maxLevel = 4 });
		major.Add(new AIName{ name = "Cassius", maxLevel = 4 });
		major.Add(new AIName{ name = "Finn", maxLevel = 4 });
		major.Add(new AIName{ name = "Hugo", maxLevel = 4 });
		major.Add(new AIName{ name = "Storm", maxLevel = 4 });
		major.Add(new AIName{ name = "Kane", maxLevel = 4 });
		major.Add(new AIName{ name = "Killian", maxLevel = 4 });
		major.Add(new AIName{ name = "Dante", maxLevel = 4 });
		
		
		
		major.Add(new AIName{ name = "Roper", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Enzo", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Balthazar", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Bram", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Cruz", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Ivan", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Barro", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Finnegan", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Zio", minLevel = 2, maxLevel = 6 });
		major.Add(new AIName{ name = "Drago", minLevel = 2, maxLevel = 6 });
		
		major.Add(new AIName{ name = "Duke", minLevel = 5, maxLevel = 7 });
		major.Add(new AIName{ name = "Cato", minLevel = 5, maxLevel = 7 });
		major.Add(new AIName{ name = "Magnus", minLevel = 5, maxLevel = 7 });
		major.Add(new AIName{ name = "Rocco", minLevel = 5, maxLevel = 7 });
		major.Add(new AIName{ name = "Ramiro", minLevel = 5, maxLevel = 7 });
		major.Add(new AIName{ name = "Tybalt", minLevel = 5, maxLevel = 7 });
		
		major.Add(new AIName{ name = "Decimus", minLevel = 7, maxLevel = 8 });
		major.Add(new AIName{ name = "Justus", minLevel = 7, maxLevel = 8 });
		major.Add(new AIName{ name = "Ezra", minLevel = 7, maxLevel = 8 });
		
		major.Add(new AIName{ name = "Ace", minLevel = 9, maxLevel = 9 });
	}



	 /// <summary>
	 /// Same tier layout. Its lower tiers reuse names that sit in higher tiers of the major table.
	 /// </summary>
	 private static void BuildGlobal()
	{
		global = new List<AIName>();
		global.Add(new AIName{ name = "Dexter", maxLevel = 4 });
		global.Add(new AIName{ name = "Ryder", maxLevel = 4 });
		global.Add(new AIName{ name = "Steel", maxLevel = 4 });
		global.Add(new AIName{ name = "Thorn", maxLevel = 4 });
		global.Add(new AIName{ name = "Maverick", maxLevel = 4 });
		global.Add(new AIName{ name = "Gus", maxLevel = 4 });
		global.Add(new AIName{ name = "Ridge", maxLevel = 4 });
		global.Add(new AIName{ name = "Axel", maxLevel = 4 });
		global.Add(new AIName{ name = "Jax", maxLevel = 4 });
		global.Add(new AIName{ name = "Gunner", maxLevel = 4 });
		global.Add(new AIName{ name = "Pierce", maxLevel = 4 });
		global.Add(new AIName{ name = "Slate", maxLevel = 4 });
		global.Add(new AIName{ name = "Tybalt", maxLevel = 4 });
		global.Add(new AIName{ name = "Ramiro", maxLevel = 4 });
		global.Add(new AIName{ name = "Rocco", maxLevel = 4 });
		global.Add(new AIName{ name = "Magnus", maxLevel = 4 });
		global.Add(new AIName{ name = "Cato", maxLevel = 4 });
		global.Add(new AIName{ name = "Duke", maxLevel = 4 });
		
		global.Add(new AIName{ name = "Decimus", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Justus", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Ezra", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Damon", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Nixon", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Zane", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Rush", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Bo", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Spike", minLevel = 2, maxLevel = 6 });
		global.Add(new AIName{ name = "Dagger", minLevel = 2, maxLevel = 6 });
		
		global.Add(new AIName{ name = "Wilder", minLevel = 5, maxLevel = 7 });
		global.Add(new AIName{ name = "Wolf", minLevel = 5, maxLevel = 7 });
		global.Add(new AIName{ name = "Jett", minLevel = 5, maxLevel = 7 });
		global.Add(new AIName{ name = "Fox", minLevel = 5, maxLevel = 7 });
		global.Add(new AIName{ name = "Pilot", minLevel = 5, maxLevel = 7 });
		global.Add(new AIName{ name = "Maddox", minLevel = 5, maxLevel = 7 });
		
		global.Add(new AIName{ name = "Striker", minLevel = 7, maxLevel = 8 });
		global.Add(new AIName{ name = "Pax", minLevel = 7, maxLevel = 8 });
		global.Add(new AIName{ name = "Arrow", minLevel = 7, maxLevel = 8 });
		
		global.Add(new AIName{ name = "Tempest", minLevel = 9, maxLevel = 9 });
	}
	
	/// <summary>
	/// Same tier layout, with the same carry-over of higher-tier names from the global table into
	/// its lower tiers.
	/// </summary>
	private static void BuildSector()
	{
		sector = new List<AIName>();
		sector.Add(new AIName{ name = "Donovan", maxLevel = 4 });
		sector.Add(new AIName{ name = "Rowan", maxLevel = 4 });
		sector.Add(new AIName{ name = "Nash", maxLevel = 4 });
		sector.Add(new AIName{ name = "Cooper", maxLevel = 4 });
		sector.Add(new AIName{ name = "Bowie", maxLevel = 4 });
		sector.Add(new AIName{ name = "Rex", maxLevel = 4 });
		sector.Add(new AIName{ name = "Jeb", maxLevel = 4 });
		sector.Add(new AIName{ name = "Lennox", maxLevel = 4 });
		sector.Add(new AIName{ name = "Puck", maxLevel = 4 });
		sector.Add(new AIName{ name = "Bruno", maxLevel = 4 });
		sector.Add(new AIName{ name = "Nicoletta", maxLevel = 4 });
		sector.Add(new AIName{ name = "Anabela", maxLevel = 4 });
		sector.Add(new AIName{ name = "Maddox", maxLevel = 4 });
		sector.Add(new AIName{ name = "Pilot", maxLevel = 4 });
		sector.Add(new AIName{ name = "Fox", maxLevel = 4 });
		sector.Add(new AIName{ name = "Jett", maxLevel = 4 });
		sector.Add(new AIName{ name = "Wolf", maxLevel = 4 });
		sector.Add(new AIName{ name = "Wilder", maxLevel = 4 });
		
		sector.Add(new AIName{ name = "Decimus", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Justus", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Ezra", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Damon", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Nixon", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Zane", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Rush", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Striker", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Pax", minLevel = 2, maxLevel = 6 });
		sector.Add(new AIName{ name = "Arrow", minLevel = 2, maxLevel = 6 });
		
		
		
		sector.Add(new AIName{ name = "Henley", minLevel = 5, maxLevel = 7 });
		sector.Add(new AIName{ name = "Quinn", minLevel = 5, maxLevel = 7 });
		sector.Add(new AIName{ name = "Riley", minLevel = 5, maxLevel = 7 });
		sector.Add(new AIName{ name = "Rio", minLevel = 5, maxLevel = 7 });
		sector.Add(new AIName{ name = "Ivy", minLevel = 5, maxLevel = 7 });
		sector.Add(new AIName{ name = "Portia", minLevel = 5, maxLevel = 7 });
		
		sector.Add(new AIName{ name = "Scout", minLevel = 7, maxLevel = 8 });
		sector.Add(new AIName{ name = "Denver", minLevel = 7, maxLevel = 8 });
		sector.Add(new AIName{ name = "Genesis", minLevel = 7, maxLevel = 8 });
		
		sector.Add(new AIName{ name = "Crimson", minLevel = 9, maxLevel = 9 });
	}

	 /// <summary>
	 /// Same tier layout. Its first tier ends with the sector table's 5 to 7 names, and its 2 to 6
	 /// tier includes the sector table's 7 to 8 names.
	 /// </summary>
	 private static void BuildGalactic()
	{
		galactic = new List<AIName>();
		
		galactic.Add(new AIName{ name = "Nixie", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Romilly", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Amethyst", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Onyx", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Rain", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Raven", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Thorn", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Prima", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Luna", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Juno", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Cora", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Blair", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Henley", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Quinn", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Riley", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Rio", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Ivy", maxLevel = 4 });
		galactic.Add(new AIName{ name = "Portia", maxLevel = 4 });
		
		galactic.Add(new AIName{ name = "Mila", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Vita", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Claudine", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Hero", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Reeve", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Nora", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Eve", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Scout", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Denver", minLevel = 2, maxLevel = 6 });
		galactic.Add(new AIName{ name = "Genesis", minLevel = 2, maxLevel = 6 });
		
		galactic.Add(new AIName{ name = "Venus", minLevel = 5, maxLevel = 7 });
		galactic.Add(new AIName{ name = "Aura", minLevel = 5, maxLevel = 7 });
		galactic.Add(new AIName{ name = "Ash", minLevel = 5, maxLevel = 7 });
		galactic.Add(new AIName{ name = "Cyra", minLevel = 5, maxLevel = 7 });
		galactic.Add(new AIName{ name = "Ambrosia", minLevel = 5, maxLevel = 7 });
		galactic.Add(new AIName{ name = "Clio", minLevel = 5, maxLevel = 7 });
		
		galactic.Add(new AIName{ name = "Electra", minLevel = 7, maxLevel = 8 });
		galactic.Add(new AIName{ name = "Olympia", minLevel = 7, maxLevel = 8 });
		galactic.Add(new AIName{ name = "Trinity", minLevel = 7, maxLevel = 8 });
		
		// Sole level-9 entry for this league, so it always fills the last slot of a galactic
		// roster.
		galactic.Add(new AIName{ name = "Arclord", minLevel = 9, maxLevel = 9 });
	}
}
