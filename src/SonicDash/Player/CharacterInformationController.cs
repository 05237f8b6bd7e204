/*
 * Builds, once in Start, a table of TeamSwapCharacterInformation components indexed by each
 * CharacterDefines.Type value, loading one prefab per value from Resources and instantiating it
 * under this object. Lookups read the table by the enum's integer value and yield null for missing
 * entries, so callers must handle null, and must not call before Start allocates the array.
 */
using UnityEngine;
using SonicDash.Constants;
using SonicDash.Utils;

namespace SonicDash.Player
{
using SonicDash.Player.Components;
public class CharacterInformationController : MonoSingleton<CharacterInformationController>
{
	private TeamSwapCharacterInformation[] m_characterInfoDictionary;
	
	
	public TeamSwapCharacterInformation GetTeamSwapCharacterInformation(CharacterDefines.Type character)
	{
		// Only the upper bound is checked; an index past the table returns null instead of
		// throwing.
		if ((int)character < m_characterInfoDictionary.Length)
		{
			return m_characterInfoDictionary[(int)character];
		}
		
		return null;
	}
	
	
	void Start()
	{
		m_characterInfoDictionary = new TeamSwapCharacterInformation[EnumUtilities.GetCount<CharacterDefines.Type>()];
		PopulateDictionary();
	}
	
	private void PopulateDictionary()
	{
		for (int i = 0; i < EnumUtilities.GetCount<CharacterDefines.Type>(); ++i )
		{
			CharacterDefines.Type character = (CharacterDefines.Type)i;
			
			// load from file
			m_characterInfoDictionary[i] = LoadInformationPrefab(character);
		}
	}
	
	TeamSwapCharacterInformation LoadInformationPrefab(CharacterDefines.Type character)
	{
		System.Text.StringBuilder prefabFileNameSb = new System.Text.StringBuilder(100);

		// Non-None types build "Characters/<product>/<scene>_info" from the CharacterDefines name
		// lookups.
		if ( character == CharacterDefines.Type.None )
		{
			prefabFileNameSb.Append( "Characters/None_info" );
		}
		else
		{
			prefabFileNameSb.Append( "Characters/" );
			prefabFileNameSb.Append( CharacterDefines.GetProductName( character ) );
			prefabFileNameSb.Append( "/" );
			prefabFileNameSb.Append( CharacterDefines.GetSceneName( character ) );
			prefabFileNameSb.Append( "_info" );
		}

		GameObject resourcePrefab = Resources.Load( prefabFileNameSb.ToString(), typeof( GameObject ) ) as GameObject;

		if (resourcePrefab != null)
		{
			GameObject newObject = GameObject.Instantiate( resourcePrefab );
			newObject.transform.parent = this.transform;

			// When the prefab loads but lacks this component, the instance still stays parented
			// here while null is returned.
			TeamSwapCharacterInformation newInformation = newObject.GetComponent<TeamSwapCharacterInformation>();

			if (newInformation != null)
			{
				return newInformation;
			}
		}
		else
		{
			// error
		}
		return null;
	}

}
}
