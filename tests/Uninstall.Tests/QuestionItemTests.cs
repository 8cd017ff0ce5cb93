/*
 * Checks survey view models through their CommandClick command. The tests cover which image,
 * button and URL an answer raises on EventManager, and which fields GetSubmitData returns for an
 * answer.
 */
using System;
using System.Collections.Generic;
using Uninstall.Utilites;
using Uninstall.ViewModel.CommonQuestionItem;
using Uninstall.ViewModel.QuestionItem;
using Xunit;

namespace Uninstall.Tests
{
    public class QuestionItemTests
    {
        /// <summary>
        /// Collects every EventChangeImageSource raise caused by one answer, in order, as (image
        /// key, button, URL) tuples.
        /// </summary>
        private static List<Tuple<string, ButtonType, string>> Answer(QuestionItemViewModelBase viewModel, string answer)
        {
            var changes = new List<Tuple<string, ButtonType, string>>();
            Action<string, ButtonType, string> handler = (image, button, url) => changes.Add(Tuple.Create(image, button, url));
            EventManager.Instance.EventChangeImageSource += handler;
            try
            {
                viewModel.CommandClick.Execute(answer);
            }
            finally
            {
                // Unsubscribed in finally because EventManager.Instance is shared, so a handler
                // left attached would keep filling the lists of finished calls.
                EventManager.Instance.EventChangeImageSource -= handler;
            }
            return changes;
        }

        [Fact]
        public void Answering_RaisesTheHintOfTheAnswer()
        {
            Assert.Equal(new[] { Tuple.Create("IMG_Question_Update", ButtonType.Update, "Uninstalling_Update_URL") },
                Answer(new QuestionItem1ViewModel(), "Index_B"));

            Assert.Equal(new[] { Tuple.Create("IMG_Question_Exclusive", ButtonType.Buy, URLTool.GetBuyURL() + "&swid=1301&identifer=uninstall") },
                Answer(new ComQuestionItem1ViewModel(), "Index_A"));
            // Index_C of the same question raises no change at all.
            Assert.Empty(Answer(new ComQuestionItem1ViewModel(), "Index_C"));

            // ComQuestionItem3ViewModel raises two changes for Index_B, and their order is part of
            // the check.
            Assert.Equal(new[] { "IMG_Question_Feedback", "IMG_Question_Competitors" },
                Answer(new ComQuestionItem3ViewModel(), "Index_B").ConvertAll(c => c.Item1));
        }

        [Fact]
        public void GetSubmitData_SendsQuestionAnswerAndTheAnswersText()
        {
            var viewModel = new QuestionItem4ViewModel();
            viewModel.OnQuestionChecked(1);
            viewModel.CommandClick.Execute("Index_C");
            viewModel.Answer3 = "too slow";

            var data = viewModel.GetSubmitData();
            Assert.Equal("2-3", data["selectsubindex"]);
            Assert.Equal("null", data["competitor"]);
            Assert.Equal("too slow", data["suggest"]);

            // Switching to Index_D makes suggest null and competitor the typed SoftwareName, even
            // though Answer3 still holds text.
            viewModel.CommandClick.Execute("Index_D");
            viewModel.SoftwareName = "Rival";
            data = viewModel.GetSubmitData();
            Assert.Equal("null", data["suggest"]);
            Assert.Equal("Rival", data["competitor"]);
        }
    }
}
