/*
 * Receives the modal dialog's button choice, one method per button, each given an id.
 */
using UnityEngine;


public interface IModalDialogUser {
  void ModalSelectedButton1(string id);
  void ModalSelectedButton2(string id);
  void ModalSelectedButton3(string id);
}
