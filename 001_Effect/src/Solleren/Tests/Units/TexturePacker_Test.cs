/*
 * Unit tests for TexturePacker.Pack, built on the SharpUnit TestCase base; PackWithNull passes a
 * null GameObject and checks the result.
 */
using UnityEngine;

using SharpUnit;

using Solleren.Utils;


namespace Solleren.Tests.Units
{
  public class TexturePacker_Test : TestCase
  {
    public TexturePacker_Test()
    {

    }

    public override void SetUp()
    {
    }

    public override void TearDown()
    {
    }
    
    
    public void Init()
    {
    }
    
    
    [UnitTest]
    public void PackWithGameObject()
    {
    }
    
    [UnitTest]
    public void PackWithNull()
    {
      GameObject go = null;
      // Because go is passed by ref, Pack could replace it, and the following assert checks that
      // it stays null.
      TexturePacker.Pack(ref go);
      Assert.Null(go);
    }
  }
}
