/*
 * Checks that decrypte undoes encrypte on a tag-style string without producing '\0', and that a
 * character outside the table becomes '\0' both ways while its neighbours still map.
 */
using Xunit;

namespace GestAIDMobile.Tests
{
    public class CryptageTests
    {
        [Fact]
        public void DecrypteDefaitEncrypte()
        {
            var c = new cryptage();
            const string texte = "x#CLI42#Marie Dupont#2#http://localhost:8181/service1.asmx";
            var code = c.encrypte(texte);
            Assert.NotEqual(texte, code);
            Assert.DoesNotContain('\0', code);
            Assert.Equal(texte, c.decrypte(code));
        }

        [Fact]
        public void CaractereHorsTable_DevientNul()
        {
            var c = new cryptage();
            Assert.Equal("c\0e", c.encrypte("a@b"));
            Assert.Equal("a\0b", c.decrypte("c@e"));
        }
    }
}
