/*
 * Feeds StartArgs.ToFrmArgs the six-argument and nine-argument layouts and checks which position
 * lands in which FrmArgs property or key, and that an edit word in the template slot adds no
 * rdlcid.
 */
using Client.QPY;
using Xunit;

namespace BarCode.Tests
{
    /// <summary>
    /// The positional start arguments become the keys of Client.QPY's forms; the tenant comes from the config (Rent).
    /// </summary>
    public class StartArgsTests
    {
        [Fact]
        public void SixArgumentsCarryTokenBillTemplateAndChain()
        {
            // Six positions in order: token, flagid, orderid, rdlcid, isencrypt, chain; tenant 2
            // and user 7 appear in no argument.
            FrmArgs args = StartArgs.ToFrmArgs(new[] { "T1", "PP", "12", "5", "1", "3" });
            Assert.Equal("T1", args.CurrentToken);
            Assert.Equal(3, args.CurrentChainId);
            Assert.Equal(2, args.CurrentRentId);
            Assert.Equal(7, args.CurrentErpUserId);
            Assert.Equal("PP", args.GetKeyValue("flagid"));
            Assert.Equal("12", args.GetKeyValue("orderid"));
            Assert.Equal("5", args.GetKeyValue("rdlcid"));
            Assert.Equal("1", args.GetKeyValue("isencrypt"));
        }

        [Fact]
        public void EditIsNoTemplateId()
        {
            // The word sits in the template slot, position 3.
            Assert.False(StartArgs.ToFrmArgs(new[] { "T1", "PP", "12", "edit", "0", "3" }).KeyValues.ContainsKey("rdlcid"));
        }

        [Fact]
        public void NineArgumentsAreTheStatementLayout()
        {
            // Nine positions: 0 flagid, 2 rdlcid, 3 printflag, 4 parameterid, 6 chain, 7 token, 8
            // user id; positions 1 and 5 are not checked here.
            FrmArgs args = StartArgs.ToFrmArgs(new[] { "05", "0", "7", "3", "99", "", "4", "T2", "11" });
            Assert.Equal("T2", args.CurrentToken);
            Assert.Equal(4, args.CurrentChainId);
            Assert.Equal(11, args.CurrentErpUserId);
            Assert.Equal("05", args.GetKeyValue("flagid"));
            Assert.Equal("7", args.GetKeyValue("rdlcid"));
            Assert.Equal("99", args.GetKeyValue("parameterid"));
            // StyleList takes the statement (read-only) layout for more than 7 keys with a template type
            Assert.Equal("3", args.GetKeyValue("printflag"));
            Assert.True(args.KeyValues.Count > 7);
        }
    }
}
